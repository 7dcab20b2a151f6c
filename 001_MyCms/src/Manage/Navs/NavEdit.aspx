<%@ Page Language="C#" MasterPageFile="~/Manage/Master/AdminMP.Master" Inherits="MyCms.Manage.Navs.NavEdit" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p>文字：<asp:TextBox ID="tbNavText" runat="server" /></p>
    <p>链接：<asp:TextBox ID="tbNavUrl" runat="server" Width="400" /></p>
    <p>打开方式：<asp:TextBox ID="tbTarget" runat="server" />（_blank 新窗口，_self 本窗口）</p>
    <p>排序：<asp:TextBox ID="tbSort" runat="server" />（大的在前）</p>
    <asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" />
</asp:Content>
