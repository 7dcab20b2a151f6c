<%@ Page Language="C#" Inherits="MyCms.Manage.Default" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>MyCms 后台管理</title></head>
<body style="margin:0">
    <form id="form1" runat="server">
        <iframe src="<%=ResolveUrl("~/Manage/Head.aspx") %>" style="width:100%;height:60px;border:0"></iframe>
        <iframe src="<%=ResolveUrl("~/Manage/Menu.aspx") %>" style="float:left;width:180px;height:640px;border:0"></iframe>
        <iframe name="main" src="<%=ResolveUrl("~/Manage/Welcome.aspx") %>" style="width:calc(100% - 200px);height:640px;border:0"></iframe>
    </form>
</body>
</html>
