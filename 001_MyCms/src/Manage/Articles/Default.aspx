<%@ Page Language="C#" MasterPageFile="~/Manage/Master/AdminMP.Master" Inherits="MyCms.Manage.Articles.Default" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p><a href="<%=ResolveUrl("~/Manage/Articles/ArticleEdit.aspx") %>">添加文章</a></p>
    <table>
        <tr><th>ID</th><th>标题</th><th>分类</th><th>日期</th><th>置顶</th><th>阅读</th><th>操作</th></tr>
        <asp:Repeater ID="rpList" runat="server"><ItemTemplate>
            <tr>
                <td><%# Eval("ArticleID") %></td>
                <td><a href="<%# ResolveUrl("~/Page/Content.aspx?id=") + Eval("ArticleID") %>" target="_blank"><%# Eval("Title") %></a></td>
                <td><%# Eval("Category.CategoryName") %></td>
                <td><%# Eval("CreateTime", "{0:yyyy-MM-dd}") %></td>
                <td><%# (bool)Eval("IsTop") ? "是" : "否" %></td>
                <td><%# Eval("ReadCount") %></td>
                <td><a href="<%# ResolveUrl("~/Manage/Articles/ArticleEdit.aspx?articleid=") + Eval("ArticleID") %>">编辑</a>
                    <a href="<%# ResolveUrl("~/Handler/Action.ashx?action=del&target=article&id=") + Eval("ArticleID") %>" onclick="return confirm('确定删除这篇文章？')">删除</a></td>
            </tr>
        </ItemTemplate></asp:Repeater>
    </table>
    <%=pages %>
</asp:Content>
