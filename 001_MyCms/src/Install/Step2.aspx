<%@ Page Language="C#" Inherits="MyCms.Install.Step2" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>MyCms 安装向导 - 网站信息</title></head>
<body>
<form id="form1" runat="server">
<h1>第二步：网站信息</h1>
<p>网站标题：<asp:TextBox ID="tbTitle" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="tbTitle" ErrorMessage="请填写网站标题" /></p>
<p>网站地址：<asp:TextBox ID="tbSiteAddress" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="tbSiteAddress" ErrorMessage="请填写网站地址" /></p>
<p>管理员：<asp:TextBox ID="tbAdmin" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="tbAdmin" ErrorMessage="请填写管理员" /></p>
<p>密码：<asp:TextBox ID="tbPassword" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="tbPassword" ErrorMessage="请填写密码" /></p>
<p>邮箱：<asp:TextBox ID="tbEmail" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="tbEmail" ErrorMessage="请填写邮箱" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="tbEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="邮箱格式不正确" /></p>
<asp:Button ID="btnSave" runat="server" Text="完成安装" OnClick="btnSave_Click" />
<p><asp:Literal ID="ltInfo" runat="server" /></p>
</form>
</body>
</html>
