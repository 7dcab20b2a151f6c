<%@ Page Language="C#" MasterPageFile="~/Master/Main.Master" Inherits="MyCms.Page.Content" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <% if (article != null) { %>
    <div class="content">
        <h1><%=article.Title %></h1>
        <p><%=article.CreateTime.ToString("yyyy-MM-dd HH:mm") %> 分类：<%=path %> 阅读(<%=article.ReadCount %>)</p>
        <p>标签：<% foreach (string k in (article.Keywords ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)) { %>
            <a href="<%=ResolveUrl("~/Page/List.aspx?k=") + Server.UrlEncode(k) %>"><%=k %></a><% } %></p>
        <div class="acontent"><%=article.AContent %></div>
    </div>
    <% } %>
    <%=contentAD %>
    <h3>相关文章</h3>
    <ul>
        <asp:Repeater ID="rpSameCategory" runat="server"><ItemTemplate>
            <li><a href="<%# ResolveUrl("~/Page/Content.aspx?id=") + Eval("ArticleID") %>"><%# Eval("Title") %></a></li>
        </ItemTemplate></asp:Repeater>
    </ul>
    <asp:PlaceHolder ID="phCommentList" runat="server">
        <h3>评论</h3>
        <asp:Repeater ID="rpCommentList" runat="server"><ItemTemplate>
            <p class="comment"><%# Server.HtmlEncode((string)Eval("NickName")) %> <%# Eval("CreateTime", "{0:yyyy-MM-dd HH:mm}") %>：<%# Server.HtmlEncode((string)Eval("CContent")) %></p>
        </ItemTemplate></asp:Repeater>
    </asp:PlaceHolder>
    <h3>发表评论</h3>
    <textarea id="ct" rows="4" cols="60"></textarea>
    <p>验证码：<input type="text" id="vc" /> <img id="vcimg" src="<%=ResolveUrl("~/Handler/VerificationCode.ashx") %>" alt="看不清？点击换一张" onclick="this.src = this.src.split('?')[0] + '?' + Math.random()" /></p>
    <input type="button" value="发表评论" onclick="postComment()" /> <span id="result"></span>
    <script>
        function postComment() {
            var xhr = new XMLHttpRequest();
            xhr.open("POST", "<%=ResolveUrl("~/Handler/CommentAction.ashx") %>");
            xhr.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
            xhr.onload = function () {
                document.getElementById("result").textContent = JSON.parse(xhr.responseText).returnstr;
                document.getElementById("vcimg").click();
            };
            xhr.send("aid=<%=id %>&ct=" + encodeURIComponent(document.getElementById("ct").value) + "&vc=" + encodeURIComponent(document.getElementById("vc").value));
        }
        var view = new XMLHttpRequest();
        view.open("GET", "<%=ResolveUrl("~/Handler/ViewCount.ashx") %>?aid=<%=id %>");
        view.send();
    </script>
</asp:Content>
