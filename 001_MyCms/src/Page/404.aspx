<%@ Page Language="C#" Inherits="MyCms.Page._404" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /></head>
<body>
    <form id="form1" runat="server">
        <h1>404 - 页面没找到</h1>
        <p><a href="<%=SiteAddress %>">返回首页</a></p>
    </form>
    <%=Statistic %>
</body>
</html>
