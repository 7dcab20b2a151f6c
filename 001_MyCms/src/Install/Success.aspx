<%@ Page Language="C#" Inherits="MyCms.Install.Success" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>MyCms 安装完成</title></head>
<body>
<form id="form1" runat="server">
<h1>安装成功！</h1>
<asp:Button ID="Button1" runat="server" Text="进入后台" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="访问首页" OnClick="Button2_Click" />
</form>
</body>
</html>
