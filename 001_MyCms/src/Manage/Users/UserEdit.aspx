<%@ Page Language="C#" MasterPageFile="~/Manage/Master/AdminMP.Master" Inherits="MyCms.Manage.Users.UserEdit" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p>原密码：<asp:TextBox ID="tbOldPassword" runat="server" TextMode="Password" /></p>
    <p>新密码：<asp:TextBox ID="tbPassword" runat="server" TextMode="Password" /></p>
    <p>确认新密码：<asp:TextBox ID="tbRePassword" runat="server" TextMode="Password" /></p>
    <asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" />
    <asp:Literal ID="ltResult" runat="server" />
</asp:Content>
