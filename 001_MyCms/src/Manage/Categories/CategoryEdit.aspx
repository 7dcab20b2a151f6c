<%@ Page Language="C#" MasterPageFile="~/Manage/Master/AdminMP.Master" Inherits="MyCms.Manage.Categories.CategoryEdit" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p>名称：<asp:TextBox ID="tbCategoryName" runat="server" /></p>
    <p>描述：<asp:TextBox ID="tbDescription" runat="server" TextMode="MultiLine" Width="400" /></p>
    <asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" />
</asp:Content>
