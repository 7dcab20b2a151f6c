<%@ Page Language="C#" MasterPageFile="~/Manage/Master/AdminMP.Master" Inherits="MyCms.Manage.Welcome" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p>欢迎使用 MyCms 后台管理，请从左侧菜单选择要管理的内容。</p>
</asp:Content>
