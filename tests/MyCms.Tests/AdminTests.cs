/*
 * Drives the running site over HTTP as the administrator through Browser and SiteFixture, then
 * checks results both in the returned pages and in the SQLite database through site.Sql. Most
 * write cases post a WebForms edit page, read the new record's id from the redirect URL with Id,
 * and delete through Handler/Action.ashx with a same-site referrer built by Action. The fixture is
 * shared with the other classes of the "site" collection, so these cases leave data behind. Some
 * of them restore what they change, such as the site name and the AdminPassword used by
 * site.Login.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using MyCms.Models;
using Newtonsoft.Json.Linq;
using Xunit;

namespace MyCms.Tests
{
    /// <summary>
    /// Classes in the same xUnit collection share one SiteFixture instance and are not run in
    /// parallel with each other; the fixture arrives through the constructor.
    /// </summary>
    [Collection("site")]
    public class AdminTests
    {
        readonly SiteFixture site;

        public AdminTests(SiteFixture site)
        {
            this.site = site;
        }

        /// <summary>经 Handler/Action.ashx 操作，来源页为 from</summary>
        static Browser Action(Browser admin, string query, string from)
        {
            return admin.Get("/Handler/Action.ashx?" + query, admin.Url.Substring(0, admin.Url.IndexOf("/", 8)) + from);
        }

        static int Id(Browser browser, string name)
        {
            // Reads the number after name= in the current URL, so articleid=7 in the redirect
            // after saving gives 7; with no match the group is empty and int.Parse throws.
            return int.Parse(Regex.Match(browser.Url, name + "=(\\d+)").Groups[1].Value);
        }

        [Fact]
        public void LoginChecksCaptchaFieldsAndPasswordThenOpensTheAdmin()
        {
            var browser = new Browser(site.BaseUrl);
            // Posts the login form with TextBox1 as the user, TextBox2 as the password and
            // TextBox3 as the captcha code, with Button1 present so WebForms raises its click, and
            // returns the resulting HTML.
            Func<string, string, string, string> login = (user, password, code) =>
                browser.Post("/Manage/Login.aspx", "TextBox1", user, "TextBox2", password, "TextBox3", code, "Button1", "").Html;
            // A code is fetched and discarded first, so the session has been issued one before
            // "wrong" is sent.
            browser.Captcha();
            // The checks are met in order: a bad code fails even with the right password, then an
            // empty password with a valid code, then a wrong password. Each attempt uses a freshly
            // fetched code.
            Assert.Contains("验证码输入错误", login("admin", site.AdminPassword, "wrong"));
            Assert.Contains("用户名和密码必须填写", login("admin", "", browser.Captcha()));
            Assert.Contains("用户名或密码错误", login("admin", "wrong", browser.Captcha()));
            login("admin", site.AdminPassword, browser.Captcha());
            // A successful login redirects to the admin start page, which links the welcome page.
            Assert.EndsWith("/Manage/Default.aspx", browser.Url);
            Assert.Contains("/Manage/Welcome.aspx", browser.Html);
        }

        [Fact]
        public void AnonymousVisitorIsRefusedAndLogoutEndsTheSession()
        {
            var anonymous = new Browser(site.BaseUrl);
            // Without a session, the admin start page sends the visitor to login, while inner
            // pages go to Error.aspx showing Prompt.TimeOut.
            Assert.EndsWith("/Manage/Login.aspx", anonymous.Get("/Manage/Default.aspx").Url);
            Assert.Contains("/Manage/Error.aspx", anonymous.Get("/Manage/Articles/Default.aspx").Url);
            Assert.Contains(Prompt.TimeOut, anonymous.Html);

            var admin = site.Login();
            Assert.Contains("<h2>文章列表</h2>", admin.Get("/Manage/Articles/Default.aspx").Html);
            // Logout redirects to login and ends the session, so the same browser is refused
            // afterward.
            Assert.EndsWith("/Manage/Login.aspx", admin.Get("/Handler/Logout.ashx").Url);
            Assert.Contains(Prompt.TimeOut, admin.Get("/Manage/Articles/Default.aspx").Html);
        }

        [Fact]
        public void ArticleIsAddedEditedListedAndDeleted()
        {
            var admin = site.Login();
            // Posting the edit page without articleid creates an article. chkIsTop "on" stores
            // IsTop as 1, and the redirect carries the new id.
            admin.Post("/Manage/Articles/ArticleEdit.aspx", "tbTitle", "后台文章", "ddlCategoryID", "2", "tbKeywords", "后台", "tbDescription", "描述",
                "ckeAContent", "<p>后台正文</p>", "chkIsTop", "on", "CoverImg", "/Files/cover.png", "btnSubmit", "");
            int id = Id(admin, "articleid");
            // SQLite's || joins the columns with | into one value, so one comparison covers title,
            // category, pin flag, cover and body.
            const string sql = "select Title || '|' || CategoryID || '|' || IsTop || '|' || CoverImg || '|' || AContent from Articles where ArticleID = @p0";
            Assert.Equal("后台文章|2|1|/Files/cover.png|<p>后台正文</p>", site.Sql(sql, id));
            // The edit sends only the title and the expected row keeps everything else, so fields
            // missing from the post must not be cleared.
            admin.Post("/Manage/Articles/ArticleEdit.aspx?articleid=" + id, "tbTitle", "改过的文章", "btnSubmit", "");
            Assert.Equal("改过的文章|2|1|/Files/cover.png|<p>后台正文</p>", site.Sql(sql, id));
            // The list row must show the title, 数据库 as the name of category 2, a date of digits
            // and dashes, and 是 for pinned; \s* allows whitespace between cells.
            Assert.Matches("改过的文章</a></td>\\s*<td>数据库</td>\\s*<td>[-\\d]+</td>\\s*<td>是</td>", admin.Get("/Manage/Articles/Default.aspx").Html);
            Action(admin, "action=del&target=article&id=" + id, "/Manage/Articles/Default.aspx");
            Assert.EndsWith("/Manage/Articles/Default.aspx", admin.Url);
            // SQLite returns count(*) as a 64-bit integer, hence 0L.
            Assert.Equal(0L, site.Sql("select count(*) from Articles where ArticleID = @p0", id));
        }

        [Fact]
        public void CategoryIsAddedEditedAndDeletedWithItsArticles()
        {
            var admin = site.Login();
            admin.Post("/Manage/Categories/CategoryEdit.aspx", "tbCategoryName", "新分类", "tbDescription", "说明", "btnSubmit", "");
            int id = Id(admin, "categoryid");
            admin.Post("/Manage/Categories/CategoryEdit.aspx?categoryid=" + id, "tbCategoryName", "改名分类", "btnSubmit", "");
            Assert.Contains("<td>改名分类</td>", admin.Get("/Manage/Categories/Default.aspx").Html);
            // Puts an article in the new category so the category delete can be checked to remove
            // it too.
            int article = site.AddArticle("分类下的文章", id);
            Action(admin, "action=del&target=category&id=" + id, "/Manage/Categories/Default.aspx");
            // admin.Html is the category list reached after the redirect.
            Assert.DoesNotContain("改名分类", admin.Html);
            Assert.Equal(0L, site.Sql("select count(*) from Articles where ArticleID = @p0", article));
        }

        [Fact]
        public void NavIsAddedEditedShownAndDeleted()
        {
            var admin = site.Login();
            admin.Post("/Manage/Navs/NavEdit.aspx", "tbNavText", "新导航", "tbNavUrl", "/Page/List.aspx?t=2", "tbTarget", "_blank", "tbSort", "5", "btnSave", "");
            int id = Id(admin, "navid");
            // Only the text is re-posted; the anonymous home page must still show the original URL
            // and the _blank target next to the new text.
            admin.Post("/Manage/Navs/NavEdit.aspx?navid=" + id, "tbNavText", "改过的导航", "btnSave", "");
            Assert.Contains("<a href=\"/Page/List.aspx?t=2\" target=\"_blank\">改过的导航</a>", new Browser(site.BaseUrl).Get("/").Html);
            Action(admin, "action=del&target=nav&id=" + id, "/Manage/Navs/Default.aspx");
            Assert.DoesNotContain("改过的导航", admin.Html);
        }

        [Fact]
        public void BannerEditKeepsTheNewTargetOnTheHomePage()
        {
            var admin = site.Login();
            // Banner 1 comes from the installed data. After saving, the banner list shows _self,
            // and the home page's flash link carries _self with the unchanged URL.
            admin.Post("/Manage/Banners/BannerEdit.aspx?bannerid=1", "tbTarget", "_self", "btnSave", "");
            Assert.Contains("<td>_self</td>", admin.Html);
            Assert.Contains("id=\"flash\" href=\"http://www.demo-cms.example\" target=\"_self\"", new Browser(site.BaseUrl).Get("/").Html);
        }

        [Fact]
        public void CommentIsApprovedOntoTheArticleAndDeleted()
        {
            var admin = site.Login();
            // The comment is inserted directly with Status 1, which the admin list shows as
            // pending and the article page hides. Status 2 set through Action.ashx makes it
            // appear, and last_insert_rowid() returns the new id as a long.
            int id = Convert.ToInt32(site.Sql("insert into Comments (ArticleID, NickName, CContent, TCommentID, Status, CreateTime, IP) " +
                "values (1, 'n', '等待审核的评论', 0, 1, @p0, 'ip'); select last_insert_rowid()", DateTime.Now));
            Assert.Contains("<td>待审核</td>", admin.Get("/Manage/Comments/Default.aspx").Html);
            Assert.DoesNotContain("等待审核的评论", new Browser(site.BaseUrl).Get("/Page/Content.aspx?id=1").Html);
            Action(admin, "action=status&target=comment&status=2&id=" + id, "/Manage/Comments/Default.aspx");
            Assert.Contains("等待审核的评论", new Browser(site.BaseUrl).Get("/Page/Content.aspx?id=1").Html);
            Action(admin, "action=del&target=comment&id=" + id, "/Manage/Comments/Default.aspx");
            Assert.DoesNotContain("等待审核的评论", admin.Html);
        }

        [Fact]
        public void SavedAdsShowOnTheArticleAndInTheSidebar()
        {
            // tbAd1 feeds the sidebar, and tbAd2 feeds the block under the article wrapped in
            // div.ad2.
            site.Login().Post("/Manage/Advertisements/Default.aspx", "tbAd1", "<i>侧栏广告</i>", "tbAd2", "<i>正文下广告</i>", "btnSave", "");
            string html = new Browser(site.BaseUrl).Get("/Page/Content.aspx?id=1").Html;
            Assert.Contains("<i>侧栏广告</i>", html);
            Assert.Contains("<div class=\"ad2\"><i>正文下广告</i></div>", html);
        }

        [Fact]
        public void NewSiteNameShowsOnTheHomePage()
        {
            var admin = site.Login();
            admin.Post("/Manage/WebConfigs/Default.aspx", "tbSiteName", "新站名", "btnSave", "");
            // The logo links to the site's base URL. Afterward the name is set back to 测试站, which
            // other cases expect on the home page.
            Assert.Contains("<a class=\"logo\" href=\"" + site.BaseUrl + "\">新站名</a>", new Browser(site.BaseUrl).Get("/").Html);
            admin.Post("/Manage/WebConfigs/Default.aspx", "tbSiteName", "测试站", "btnSave", "");
        }

        [Fact]
        public void ChangePasswordNeedsTheOldOneAndTheNewOneSignsIn()
        {
            var admin = site.Login();
            // A wrong old password gives 修改失败 and changes nothing. After success, the fixture's
            // AdminPassword is updated so site.Login keeps working for later cases in the shared
            // collection.
            Assert.Contains("修改失败", admin.Post("/Manage/Users/UserEdit.aspx", "tbOldPassword", "wrong", "tbPassword", "changed", "tbRePassword", "changed", "btnSave", "").Html);
            Assert.Contains("修改成功", admin.Post("/Manage/Users/UserEdit.aspx", "tbOldPassword", site.AdminPassword, "tbPassword", "changed", "tbRePassword", "changed", "btnSave", "").Html);
            site.AdminPassword = "changed";
            Assert.EndsWith("/Manage/Default.aspx", site.Login().Url);
        }

        [Fact]
        public void UploadedImageIsServedFromTheAnsweredUrlAndAPageIsRefused()
        {
            var admin = site.Login();
            // Builds a multipart body by hand with boundary b: one part named UploadFile with the
            // given filename and type image/gif, then the raw bytes, then the closing --b--
            // delimiter. The handler answers JSON with status and imgurl.
            Func<string, byte[], JObject> upload = (name, file) => JObject.Parse(admin.Send("/Handler/Upload.ashx",
                Encoding.ASCII.GetBytes("--b\r\nContent-Disposition: form-data; name=\"UploadFile\"; filename=\"" + name + "\"\r\nContent-Type: image/gif\r\n\r\n")
                .Concat(file).Concat(Encoding.ASCII.GetBytes("\r\n--b--\r\n")).ToArray(), "multipart/form-data; boundary=b").Html);
            byte[] image = Encoding.ASCII.GetBytes("GIF89a uploaded");
            var result = upload("a.gif", image);
            Assert.True((bool)result["status"]);
            // The answered URL must sit under /Files/uploads/admin/ with a 1_ prefix, and fetching
            // it must return the uploaded bytes unchanged.
            Assert.StartsWith("/Files/uploads/admin/1_", (string)result["imgurl"]);
            Assert.Equal(image, new Browser(site.BaseUrl).Get((string)result["imgurl"]).Bytes);
            // Both uploads declare image/gif, so refusing the .aspx upload cannot rest on the
            // declared type; no .aspx file may remain in the upload folder either.
            Assert.False((bool)upload("a.aspx", Encoding.ASCII.GetBytes("<%@ Page Language=\"C#\" %>"))["status"]);
            Assert.Empty(System.IO.Directory.GetFiles(System.IO.Path.Combine(site.Site, "Files", "uploads", "admin"), "*.aspx"));
        }

        [Fact]
        public void ActionWithoutReferrerOrFromAnotherSiteIsRefused()
        {
            var admin = site.Login();
            // A missing referrer and a referrer from another host must both end on Error.aspx with
            // 非法请求！, and nav 1 must still exist afterward.
            foreach (string referrer in new[] { null, "http://127.0.0.2:9/page.html" })
            {
                admin.Get("/Handler/Action.ashx?action=del&target=nav&id=1", referrer);
                Assert.Contains("/Manage/Error.aspx", admin.Url);
                Assert.Contains("非法请求！", admin.Html);
            }
            Assert.Equal(1L, site.Sql("select count(*) from Navs where NavID = 1"));
        }
    }
}
