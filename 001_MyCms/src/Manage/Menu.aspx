<%@ Page Language="C#" Inherits="MyCms.Manage.Menu" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>菜单</title></head>
<body>
    <form id="form1" runat="server">
        <ul>
            <li><a href="<%=ResolveUrl("~/Manage/Articles/Default.aspx") %>" target="main">文章列表</a></li>
            <li><a href="<%=ResolveUrl("~/Manage/Articles/ArticleEdit.aspx") %>" target="main">添加文章</a></li>
            <li><a href="<%=ResolveUrl("~/Manage/Categories/Default.aspx") %>" target="main">分类管理</a></li>
            <li><a href="<%=ResolveUrl("~/Manage/Comments/Default.aspx") %>" target="main">评论管理</a></li>
            <li><a href="<%=ResolveUrl("~/Manage/Navs/Default.aspx") %>" target="main">导航管理</a></li>
            <li><a href="<%=ResolveUrl("~/Manage/Banners/Default.aspx") %>" target="main">轮播图管理</a></li>
            <li><a href="<%=ResolveUrl("~/Manage/Advertisements/Default.aspx") %>" target="main">广告管理</a></li>
            <li><a href="<%=ResolveUrl("~/Manage/WebConfigs/Default.aspx") %>" target="main">网站设置</a></li>
            <li><a href="<%=ResolveUrl("~/Manage/Users/UserEdit.aspx") %>" target="main">修改密码</a></li>
            <li><a href="<%=ResolveUrl("~/Manage/Notice.aspx") %>" target="main">使用说明</a></li>
            <li><a href="<%=ResolveUrl("~/") %>" target="_blank">网站首页</a></li>
            <li><a href="<%=ResolveUrl("~/Handler/Logout.ashx") %>" target="_top">退出</a></li>
        </ul>
    </form>
</body>
</html>
