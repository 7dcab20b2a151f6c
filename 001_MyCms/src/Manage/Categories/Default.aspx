<%@ Page Language="C#" MasterPageFile="~/Manage/Master/AdminMP.Master" Inherits="MyCms.Manage.Categories.Default" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p><a href="<%=ResolveUrl("~/Manage/Categories/CategoryEdit.aspx") %>">添加分类</a></p>
    <table>
        <tr><th>ID</th><th>名称</th><th>描述</th><th>操作</th></tr>
        <asp:Repeater ID="rpCategories" runat="server"><ItemTemplate>
            <tr>
                <td><%# Eval("CategoryID") %></td>
                <td><%# Eval("CategoryName") %></td>
                <td><%# Eval("Description") %></td>
                <td><a href="<%# ResolveUrl("~/Manage/Categories/CategoryEdit.aspx?categoryid=") + Eval("CategoryID") %>">编辑</a>
                    <a href="<%# ResolveUrl("~/Handler/Action.ashx?action=del&target=category&id=") + Eval("CategoryID") %>" onclick="return confirm('删除分类会同时删除该分类下的所有文章，确定删除？')">删除</a></td>
            </tr>
        </ItemTemplate></asp:Repeater>
    </table>
</asp:Content>
