<%@ Page Language="C#" MasterPageFile="~/Master/Main.Master" Inherits="MyCms.Default" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <div class="notice"><%=Notice %></div>
    <asp:PlaceHolder ID="phFlash" runat="server">
        <div class="flash"><a id="flash" href="<%=bannerFirst.Url %>" target="<%=bannerFirst.Target %>"><img src="<%=bannerFirst.ImgUrl %>" alt="" /></a></div>
    </asp:PlaceHolder>
    <div id="news">
        <asp:Repeater ID="rpNews" runat="server"><ItemTemplate>
            <div class="article">
                <h2><a href="<%# ResolveUrl("~/Page/Content.aspx?id=") + Eval("ArticleID") %>"><%# Eval("Title") %></a></h2>
                <%# string.IsNullOrEmpty((string)Eval("CoverImg")) ? "" : "<img src=\"" + Eval("CoverImg") + "\" alt=\"\" />" %>
                <p><%# Eval("Description") %></p>
                <p><a href="<%# ResolveUrl("~/Page/List.aspx?t=") + Eval("CategoryID") %>"><%# Eval("Category.CategoryName") %></a> <%# Eval("CreateTime", "{0:yyyy-MM-dd}") %> 阅读(<%# Eval("ReadCount") %>)</p>
            </div>
        </ItemTemplate></asp:Repeater>
    </div>
    <a id="more" href="javascript:loadMore()" style="<%=hasmore == "true" ? "" : "display:none" %>">加载更多</a>
    <asp:PlaceHolder ID="phFlashJs" runat="server">
        <script>
            var banners = [<%=banners %>], urls = [<%=urls %>], current = 0;
            setInterval(function () {
                if (banners.length < 2) return;
                current = (current + 1) % banners.length;
                var flash = document.getElementById("flash");
                flash.href = urls[current];
                flash.getElementsByTagName("img")[0].src = banners[current];
            }, 5000);
        </script>
    </asp:PlaceHolder>
    <script>
        var page = 1;
        function loadMore() {
            var xhr = new XMLHttpRequest();
            xhr.open("GET", "<%=ResolveUrl("~/Handler/LoadMore.ashx") %>?p=" + (page + 1));
            xhr.onload = function () {
                var more = JSON.parse(xhr.responseText), html = "";
                page++;
                for (var i = 0; i < more.articles.length; i++) {
                    var a = more.articles[i];
                    html += '<div class="article"><h2><a href="<%=ResolveUrl("~/Page/Content.aspx?id=") %>' + a.ArticleID + '">' + a.Title + '</a></h2>'
                        + (a.CoverImg ? '<img src="' + a.CoverImg + '" alt="" />' : '')
                        + '<p>' + a.Description + '</p><p><a href="<%=ResolveUrl("~/Page/List.aspx?t=") %>' + a.CategoryID + '">' + a.CategoryName + '</a> '
                        + a.CreateTime + ' 阅读(' + a.ReadCount + ')</p></div>';
                }
                document.getElementById("news").insertAdjacentHTML("beforeend", html);
                if (!more.hasmore) document.getElementById("more").style.display = "none";
            };
            xhr.send();
        }
    </script>
</asp:Content>
