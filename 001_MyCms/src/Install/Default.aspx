<%@ Page Language="C#" Inherits="MyCms.Install.Default" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>MyCms 安装向导</title></head>
<body>
<form id="form1" runat="server">
<h1>MyCms 安装向导</h1>
<p>安装将创建数据库配置、数据表和管理员账号。</p>
<asp:Button ID="btnBegin" runat="server" Text="开始安装" OnClick="btnBegin_Click" />
</form>
</body>
</html>
