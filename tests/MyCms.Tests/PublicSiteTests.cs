/*
 * Checks the public pages and AJAX handlers as an anonymous visitor against the installed site
 * shared through SiteFixture. Data is added through site.AddArticle or raw SQL via site.Sql, and
 * page HTML is matched as text. Main trims the right column so that sidebar lists cannot satisfy
 * or break a match. Shared rows and settings that a case changes, such as the body ad and
 * automatic comment approval, are put back before the case ends.
 */
using System;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;
using Xunit;

namespace MyCms.Tests
{
    [Collection("site")]
    public class PublicSiteTests
    {
        readonly SiteFixture site;
        readonly Browser browser;

        public PublicSiteTests(SiteFixture site)
        {
            this.site = site;
            // Each case starts with its own Browser.
            browser = new Browser(site.BaseUrl);
        }

        /// <summary>页面主体，不含右侧栏（热门文章等）</summary>
        string Main(string path)
        {
            string html = browser.Get(path).Html;
            // IndexOf returns -1 when the page has no right column, and Substring then throws,
            // which fails the case.
            return html.Substring(0, html.IndexOf("<div class=\"right\">"));
        }

        int AddCategory(string name)
        {
            // last_insert_rowid() in the same command returns the new CategoryID as a long; the
            // name doubles as the description.
            return Convert.ToInt32(site.Sql("insert into Categories (CategoryName, Description) values (@p0, @p0); select last_insert_rowid()", name));
        }

        [Fact]
        public void HomePageShowsPinnedFirstNoticeAndBanners()
        {
            site.AddArticle("首页置顶", isTop: true);
            site.AddArticle("首页较新");
            string html = Main("/");
            // The pinned article was added first, yet it must appear before the newer one.
            Assert.True(html.IndexOf("首页置顶") < html.IndexOf("首页较新"));
            Assert.Contains("<div class=\"notice\">欢迎访问本站！</div>", html);
            // The expected arrays hold exactly one quoted entry each, taken from Banners ordered
            // by Sort descending.
            Assert.Contains("var banners = ['" + site.Sql("select ImgUrl from Banners order by Sort desc") + "'], urls = ['"
                + site.Sql("select Url from Banners order by Sort desc") + "']", html);
        }

        [Fact]
        public void LoadMoreGivesPageItemsAndHasMoreWhilePagesRemain()
        {
            // Tops the table up to at least 25 rows so there are at least three pages of 10 and
            // page 2 is never the last.
            while ((long)site.Sql("select count(*) from Articles") < 25)
            {
                site.AddArticle("更多文章");
            }
            long total = (long)site.Sql("select count(*) from Articles");
            // This is ceiling division: 25 articles give (25 + 9) / 10 = 3 pages, and the last
            // page holds 25 - 10 * 2 = 5.
            long last = (total + 9) / 10;
            var page2 = JObject.Parse(browser.Get("/Handler/LoadMore.ashx?p=2").Html);
            Assert.True((bool)page2["hasmore"]);
            // Page 2 must be rows 11 to 20 in pinned-first, highest-id-first order, compared as a
            // comma-joined id list.
            Assert.Equal(site.Sql("select group_concat(ArticleID) from (select ArticleID from Articles order by IsTop desc, ArticleID desc limit 10 offset 10)"),
                string.Join(",", page2["articles"].Select(a => a["ArticleID"])));
            var lastPage = JObject.Parse(browser.Get("/Handler/LoadMore.ashx?p=" + last).Html);
            Assert.False((bool)lastPage["hasmore"]);
            Assert.Equal(total - 10 * (last - 1), lastPage["articles"].Count());
        }

        [Fact]
        public void ListShowsCategoryMonthSearchAndTagPagesWithPaging()
        {
            int category = AddCategory("列表分类");
            for (int i = 0; i < 11; i++)
            {
                site.AddArticle("列表文章" + i, category, keywords: "列表标签,其他");
            }
            string html = Main("/Page/List.aspx?t=" + category);
            Assert.Contains("<h2 class=\"path\">列表分类</h2>", html);
            // The trailing < keeps 列表文章1 from matching inside 列表文章10. With ten per page and newest
            // first, article 10 is on page 1 and article 0 moves to page 2.
            Assert.Contains("列表文章10<", html);
            Assert.DoesNotContain("列表文章0<", html);
            Assert.Contains("p=2\">2</a>", html);
            Assert.Contains("列表文章0<", Main("/Page/List.aspx?t=" + category + "&p=2"));

            // Articles just added fall in the current month, so the yyyy-MM list for now includes
            // them.
            string month = DateTime.Now.ToString("yyyy-MM");
            html = Main("/Page/List.aspx?m=" + month);
            Assert.Contains("<h2 class=\"path\">" + month + "</h2>", html);
            Assert.Contains("列表文章10<", html);
            // With no articles in 2000-01, the main body must carry no link to that month's list,
            // such as paging links.
            Assert.DoesNotContain("Page/List.aspx?m=2000-01", Main("/Page/List.aspx?m=2000-01"));

            // A title search for 列表文章1 matches 列表文章1 and 列表文章10 but not 列表文章2.
            html = Main("/Page/List.aspx?s=" + Uri.EscapeDataString("列表文章1"));
            Assert.Contains("列表文章10<", html);
            Assert.Contains("列表文章1<", html);
            Assert.DoesNotContain("列表文章2<", html);

            // All eleven articles carry the tag, so the tag results also need a second page.
            html = Main("/Page/List.aspx?k=" + Uri.EscapeDataString("列表标签"));
            Assert.Contains("搜索标签 列表标签 的结果", html);
            Assert.Contains("列表文章10<", html);
            Assert.Contains("p=2\">2</a>", html);
        }

        [Fact]
        public void ContentShowsArticleSameCategoryApprovedCommentsAndValidAd()
        {
            int category = AddCategory("正文分类");
            int article = site.AddArticle("正文文章", category, keywords: "甲,乙");
            site.AddArticle("同类文章", category);
            // Adds one approved (Status 2) and one pending (Status 1) comment on the article; only
            // the approved one may show.
            site.Sql("insert into Comments (ArticleID, NickName, CContent, TCommentID, Status, CreateTime, IP) values " +
                "(@p0, 'n', '已审核评论', 0, 2, @p1, 'ip'), (@p0, 'n', '待审核评论', 0, 1, @p1, 'ip')", article, DateTime.Now);
            // Ad 2 fills the block under the article while Isvalid is 1, and setting Isvalid to 0
            // must hide it.
            site.Sql("update Advertisements set Code = '<b>正文广告</b>', Isvalid = 1 where AdvertisementID = 2");
            string html = Main("/Page/Content.aspx?id=" + article);
            Assert.Contains("<h1>正文文章</h1>", html);
            Assert.Contains("<p>body of 正文文章</p>", html);
            Assert.Contains(">正文分类</a>", html);
            Assert.Contains(">甲</a>", html);
            Assert.Contains(">同类文章</a>", html);
            Assert.Contains("已审核评论", html);
            Assert.DoesNotContain("待审核评论", html);
            Assert.Contains("<div class=\"ad2\"><b>正文广告</b></div>", html);
            site.Sql("update Advertisements set Isvalid = 0 where AdvertisementID = 2");
            Assert.DoesNotContain("正文广告", Main("/Page/Content.aspx?id=" + article));
            // With ad row 2 gone, the article must still render. The row is then put back with
            // empty code and Isvalid 0 so that other cases find it.
            site.Sql("delete from Advertisements where AdvertisementID = 2");
            Assert.Contains("<h1>正文文章</h1>", Main("/Page/Content.aspx?id=" + article));
            site.Sql("insert into Advertisements (AdvertisementID, AdvertisementName, Code, Isvalid) values (2, '正文下方广告', '', 0)");
        }

        JObject PostComment(string content, string code)
        {
            // Posts article 1's comment form as urlencoded fields aid, ct and vc, escaping the
            // content. The JSON answer carries returnstr and, for a saved comment, commentid.
            return JObject.Parse(browser.Send("/Handler/CommentAction.ashx",
                Encoding.UTF8.GetBytes("aid=1&ct=" + Uri.EscapeDataString(content) + "&vc=" + code), "application/x-www-form-urlencoded").Html);
        }

        [Fact]
        public void CommentNeedsCaptchaAndContentAndIsSavedPendingOrApproved()
        {
            browser.Captcha();
            // The code is checked before the content: a wrong code fails even with content, and
            // empty content with a valid code gives 信息不全.
            Assert.Equal("验证码错误", (string)PostComment("内容", "wrong")["returnstr"]);
            Assert.Equal("信息不全", (string)PostComment("", browser.Captcha())["returnstr"]);
            var pending = PostComment("待审的评论", browser.Captcha());
            Assert.EndsWith("来自星星的网友：待审的评论", (string)pending["returnstr"]);
            // While automatic approval is off, the comment is saved with Status 1. Status comes
            // back as an int, unlike the long from count(*).
            Assert.Equal(1, site.Sql("select Status from Comments where CommentID = @p0", (int)pending["commentid"]));

            var admin = site.Login();
            // Turning chkCommentAuto on makes the next comment save with Status 2. The following
            // save posts the box as null to switch it off before the assert, so a failure does not
            // leave it on.
            admin.Post("/Manage/WebConfigs/Default.aspx", "chkCommentAuto", "on", "btnSave", "");
            var approved = PostComment("自动通过的评论", browser.Captcha());
            admin.Post("/Manage/WebConfigs/Default.aspx", "chkCommentAuto", null, "btnSave", "");
            Assert.Equal(2, site.Sql("select Status from Comments where CommentID = @p0", (int)approved["commentid"]));
        }

        [Fact]
        public void CommentIsSignedWithTheCityOfTheForwardedAddress()
        {
            // ForwardedFor supplies the visitor address the site looks up. According to the
            // asserts, the first address maps to 上海市 and gives 上海市网友, while an address the lookup
            // cannot place falls back to 来自星星的网友.
            browser.ForwardedFor = "198.51.100.7";
            var located = PostComment("有城市的评论", browser.Captcha());
            browser.ForwardedFor = "198.18.0.1";
            var unknown = PostComment("无城市的评论", browser.Captcha());
            Assert.Equal("上海市网友", site.Sql("select NickName from Comments where CommentID = @p0", (int)located["commentid"]));
            Assert.Equal("来自星星的网友", site.Sql("select NickName from Comments where CommentID = @p0", (int)unknown["commentid"]));
        }

        [Fact]
        public void ViewCountAddsOneRead()
        {
            // ReadCount comes back as an int, so it is cast and compared with an int; one GET of
            // the handler must add exactly one.
            int before = (int)site.Sql("select ReadCount from Articles where ArticleID = 1");
            browser.Get("/Handler/ViewCount.ashx?aid=1");
            Assert.Equal(before + 1, site.Sql("select ReadCount from Articles where ArticleID = 1"));
        }

        [Fact]
        public void CaptchaIsAPngImage()
        {
            browser.Get("/Handler/VerificationCode.ashx");
            Assert.Equal("image/png", browser.ContentType);
            // A PNG file starts with byte 0x89 followed by the letters PNG, so the first four
            // bytes identify the format.
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, browser.Bytes.Take(4));
        }

        [Fact]
        public void MissingPageReaches404()
        {
            browser.Get("/no-such-page.aspx");
            // An unknown URL must redirect to Page/404.aspx, whose home link uses the configured
            // base URL.
            Assert.EndsWith("/Page/404.aspx", browser.Url);
            Assert.Contains("<a href=\"" + site.BaseUrl + "\">返回首页</a>", browser.Html);
        }
    }
}
