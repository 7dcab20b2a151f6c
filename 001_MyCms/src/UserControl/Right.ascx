<%@ Control Language="C#" Inherits="MyCms.UserControl.Right" %>
<div class="right">
    <%=rightAD %>
    <h3>热门文章</h3>
    <ul>
        <asp:Repeater ID="rpHot" runat="server"><ItemTemplate>
            <li><a href="<%# ResolveUrl("~/Page/Content.aspx?id=") + Eval("ArticleID") %>"><%# Eval("Title") %></a></li>
        </ItemTemplate></asp:Repeater>
    </ul>
    <h3>文章归档</h3>
    <ul>
        <asp:Repeater ID="rpArchive" runat="server"><ItemTemplate>
            <li><a href="<%# ResolveUrl("~/Page/List.aspx?m=") + Eval("month") %>"><%# Eval("month") %></a> (<%# Eval("count") %>)</li>
        </ItemTemplate></asp:Repeater>
    </ul>
    <h3>标签</h3>
    <div class="keywords">
        <asp:Repeater ID="rpKeywords" runat="server"><ItemTemplate>
            <a href="<%# ResolveUrl("~/Page/List.aspx?k=") + Server.UrlEncode((string)Eval("Word")) %>"><%# Eval("Word") %></a>(<%# Eval("Count") %>)
        </ItemTemplate></asp:Repeater>
    </div>
</div>
