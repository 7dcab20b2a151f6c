<%@ Page Language="C#" MasterPageFile="~/Master/Main.Master" Inherits="MyCms.Page.List" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2 class="path"><%=path %></h2>
    <asp:Repeater ID="rpList" runat="server"><ItemTemplate>
        <div class="article">
            <h2><a href="<%# ResolveUrl("~/Page/Content.aspx?id=") + Eval("ArticleID") %>"><%# Eval("Title") %></a></h2>
            <%# string.IsNullOrEmpty((string)Eval("CoverImg")) ? "" : "<img src=\"" + Eval("CoverImg") + "\" alt=\"\" />" %>
            <p><%# Eval("Description") %></p>
            <p><a href="<%# ResolveUrl("~/Page/List.aspx?t=") + Eval("CategoryID") %>"><%# Eval("Category.CategoryName") %></a> <%# Eval("CreateTime", "{0:yyyy-MM-dd}") %> 阅读(<%# Eval("ReadCount") %>)</p>
        </div>
    </ItemTemplate></asp:Repeater>
    <%=pageStr %>
</asp:Content>
