<%@ Page Language="C#" MasterPageFile="~/Manage/Master/AdminMP.Master" Inherits="MyCms.Manage.Comments.Default" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <table>
        <tr><th>文章</th><th>昵称</th><th>内容</th><th>时间</th><th>IP</th><th>状态</th><th>操作</th></tr>
        <asp:Repeater ID="rpComments" runat="server"><ItemTemplate>
            <tr>
                <td><%# Eval("Article") == null ? "" : Eval("Article.Title") %></td>
                <td><%# Server.HtmlEncode((string)Eval("NickName")) %></td>
                <td><%# Server.HtmlEncode((string)Eval("CContent")) %></td>
                <td><%# Eval("CreateTime", "{0:yyyy-MM-dd HH:mm}") %></td>
                <td><%# Eval("IP") %></td>
                <td><%# (int)Eval("Status") == 2 ? "已审核" : "待审核" %></td>
                <td><a href="<%# ResolveUrl("~/Handler/Action.ashx?action=status&target=comment&status=2&id=") + Eval("CommentID") %>">审核</a>
                    <a href="<%# ResolveUrl("~/Handler/Action.ashx?action=status&target=comment&status=1&id=") + Eval("CommentID") %>">取消审核</a>
                    <a href="<%# ResolveUrl("~/Handler/Action.ashx?action=del&target=comment&id=") + Eval("CommentID") %>" onclick="return confirm('确定删除？')">删除</a></td>
            </tr>
        </ItemTemplate></asp:Repeater>
    </table>
    <%=pages %>
</asp:Content>
