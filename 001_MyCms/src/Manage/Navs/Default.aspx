<%@ Page Language="C#" MasterPageFile="~/Manage/Master/AdminMP.Master" Inherits="MyCms.Manage.Navs.Default" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p><a href="<%=ResolveUrl("~/Manage/Navs/NavEdit.aspx") %>">添加导航</a></p>
    <table>
        <tr><th>文字</th><th>链接</th><th>打开方式</th><th>排序</th><th>操作</th></tr>
        <asp:Repeater ID="rpNavs" runat="server"><ItemTemplate>
            <tr>
                <td><%# Eval("NavText") %></td>
                <td><%# Eval("NavUrl") %></td>
                <td><%# Eval("Target") %></td>
                <td><%# Eval("Sort") %></td>
                <td><a href="<%# ResolveUrl("~/Manage/Navs/NavEdit.aspx?navid=") + Eval("NavID") %>">编辑</a>
                    <a href="<%# ResolveUrl("~/Handler/Action.ashx?action=del&target=nav&id=") + Eval("NavID") %>" onclick="return confirm('确定删除？')">删除</a></td>
            </tr>
        </ItemTemplate></asp:Repeater>
    </table>
</asp:Content>
