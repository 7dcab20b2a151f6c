<%@ Page Language="C#" MasterPageFile="~/Manage/Master/AdminMP.Master" Inherits="MyCms.Manage.Error" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p class="error"><%=errormessage %></p>
</asp:Content>
