<%@ Page Language="C#" Inherits="MyCms.Install.Step1" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>MyCms 安装向导 - 数据库</title></head>
<body>
<form id="form1" runat="server">
<h1>第一步：数据库</h1>
<p>数据库目录：<asp:TextBox ID="tbDBAddress" runat="server" Text="|DataDirectory|" /></p>
<p>数据库名称：<asp:TextBox ID="tbDBName" runat="server" Text="MyCms" /></p>
<p>登录名：<asp:TextBox ID="tbDBLoginID" runat="server" /></p>
<p>密码：<asp:TextBox ID="tbDBPassword" runat="server" TextMode="Password" /></p>
<p>（SQLite 数据库无需登录名和密码）</p>
<asp:Button ID="btnSave" runat="server" Text="下一步" OnClick="btnSave_Click" />
<p><asp:Literal ID="ltInfo" runat="server" /></p>
</form>
</body>
</html>
