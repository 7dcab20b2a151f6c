<%@ Page Language="C#" MasterPageFile="~/Manage/Master/AdminMP.Master" Inherits="MyCms.Manage.Banners.Default" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p><a href="<%=ResolveUrl("~/Manage/Banners/BannerEdit.aspx") %>">添加轮播图</a></p>
    <table>
        <tr><th>名称</th><th>图片</th><th>链接</th><th>打开方式</th><th>排序</th><th>操作</th></tr>
        <asp:Repeater ID="rpBanners" runat="server"><ItemTemplate>
            <tr>
                <td><%# Eval("BannerName") %></td>
                <td><img src="<%# Eval("ImgUrl") %>" alt="" height="40" /></td>
                <td><%# Eval("Url") %></td>
                <td><%# Eval("Target") %></td>
                <td><%# Eval("Sort") %></td>
                <td><a href="<%# ResolveUrl("~/Manage/Banners/BannerEdit.aspx?bannerid=") + Eval("BannerID") %>">编辑</a>
                    <a href="<%# ResolveUrl("~/Handler/Action.ashx?action=del&target=banner&id=") + Eval("BannerID") %>" onclick="return confirm('确定删除？')">删除</a></td>
            </tr>
        </ItemTemplate></asp:Repeater>
    </table>
</asp:Content>
