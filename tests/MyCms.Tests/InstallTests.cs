/*
 * Checks the result of the install wizard that SiteFixture has already run: the pages it went
 * through, the SQLite connection string written to web.config, and the rows seeded into the
 * database. It then follows the two buttons of the success page.
 */
using System;
using System.IO;
using Xunit;

namespace MyCms.Tests
{
    [Collection("site")]
    public class InstallTests
    {
        readonly SiteFixture site;

        public InstallTests(SiteFixture site)
        {
            this.site = site;
        }

        [Fact]
        public void WizardWritesConfigFillsDatabaseAndEndsOnSuccess()
        {
            // InstallPages holds the wizard's visited URLs in order; only their paths are
            // compared.
            Assert.Equal(new[] { "/Install/Step1.aspx", "/Install/Step2.aspx", "/Install/Success.aspx" }, site.InstallPages.ConvertAll(u => new Uri(u).AbsolutePath));
            Assert.Contains("data source=|DataDirectory|/MyCms.db", File.ReadAllText(Path.Combine(site.Site, "web.config")));
            // The admin password is stored in the form SecretHelper.Encrypt gives, and all four
            // seeded nav links start with the site's base URL.
            Assert.Equal(1L, site.Sql("select count(*) from Users where LoginID = 'admin' and Password = @p0", Common.SecretHelper.Encrypt(site.AdminPassword)));
            Assert.Equal(4L, site.Sql("select count(*) from Navs where NavUrl like @p0", site.BaseUrl + "%"));
            Assert.Equal("车模", site.Sql("select BannerName from Banners where BannerID = 1"));
            Assert.Equal("右侧栏广告,正文下方广告", site.Sql("select group_concat(AdvertisementName) from Advertisements"));
            Assert.Equal("Hallo,World!", site.Sql("select Title from Articles where ArticleID = 2"));
            Assert.Equal("admin@example.com", site.Sql("select Value from WebConfigs where ConfigName = 'Email'"));
            Assert.Equal(site.BaseUrl, site.Sql("select Value from WebConfigs where ConfigName = 'SiteAddress'"));

            var browser = new Browser(site.BaseUrl);
            // On the success page, Button1 leads to the admin login and Button2 to the home page,
            // which shows the site name 测试站.
            Assert.EndsWith("/Manage/Login.aspx", browser.Post("/Install/Success.aspx", "Button1", "").Url);
            Assert.EndsWith("/Default.aspx", browser.Post("/Install/Success.aspx", "Button2", "").Url);
            Assert.Contains("测试站", browser.Html);
        }
    }
}
