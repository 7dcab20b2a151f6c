<%@ Page Language="C#" Inherits="MyCms.Manage.Head" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>MyCms 后台管理</title></head>
<body>
    <form id="form1" runat="server">
        <b>MyCms 后台管理</b> <a href="<%=ResolveUrl("~/Handler/Logout.ashx") %>" target="_top">退出</a>
    </form>
</body>
</html>
