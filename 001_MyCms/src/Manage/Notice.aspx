<%@ Page Language="C#" Inherits="MyCms.Manage.Notice" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>使用说明</title></head>
<body>
    <form id="form1" runat="server">
        <h2>使用说明</h2>
        <p>文章属于分类；删除分类会同时删除其下的文章。</p>
        <p>评论在“网站设置”勾选自动审核时直接显示，否则需在“评论管理”中审核。</p>
        <p>广告保存后即生效：1 号显示在右侧栏，2 号显示在文章正文下方。</p>
    </form>
</body>
</html>
