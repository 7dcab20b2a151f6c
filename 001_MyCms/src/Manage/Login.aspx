<%@ Page Language="C#" Inherits="MyCms.Manage.Login" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>MyCms 后台登录</title></head>
<body>
    <form id="form1" runat="server">
        <h1>后台登录</h1>
        <p>用户名：<asp:TextBox ID="TextBox1" runat="server" /></p>
        <p>密码：<asp:TextBox ID="TextBox2" runat="server" TextMode="Password" /></p>
        <p>验证码：<asp:TextBox ID="TextBox3" runat="server" />
            <img src="<%=ResolveUrl("~/Handler/VerificationCode.ashx") %>" alt="看不清？点击换一张" onclick="this.src = this.src.split('?')[0] + '?' + Math.random()" /></p>
        <asp:Button ID="Button1" runat="server" Text="登录" OnClick="Button1_Click" />
        <asp:Label ID="Label1" runat="server" ForeColor="Red" />
    </form>
</body>
</html>
