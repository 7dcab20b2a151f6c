/*
 * Builds the public home page. On every request it reads the site title, meta tags, scrolling
 * notice and banner switch from the site settings. On the first load only, it binds the first ten
 * articles and prepares the banner data. Banner image paths and links become quoted lists for the
 * page markup, and hasmore tells the page whether another page of articles exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MyCms.BLL;
using MyCms.Models;

namespace MyCms
{
    public partial class Default : System.Web.UI.Page
    {
        protected ArticleBll articleBll;
        protected BannerBll bannerBll;
        /// <summary>
        /// Starts empty and keeps its default values when no banners are returned; otherwise it
        /// takes a copy of the first banner's fields.
        /// </summary>
        protected Banner bannerFirst = new Banner();
        private int totalCount;
        protected string banners;//轮显图片的路径
        protected string urls;//图片对应的连接地址
        protected string Notice;//滚动新闻
        protected string hasmore;//文章是否有下一页
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Title = WebConfigBll.WebConfigs.FirstOrDefault(c => c.ConfigName == "SiteName").Value;
            MetaKeywords = WebConfigBll.WebConfigs.FirstOrDefault(c => c.ConfigName == "MetaKeyword").Value;
            MetaDescription = WebConfigBll.WebConfigs.FirstOrDefault(c => c.ConfigName == "MetaDescription").Value;

            WebConfig webConfig = WebConfigBll.WebConfigs.FirstOrDefault(w => w.ConfigName == "Notice");
            if (webConfig != null)
            {
                Notice = webConfig.Value;
            }

            WebConfig config = WebConfigBll.WebConfigs.FirstOrDefault(w => w.ConfigName == "FlashOn");
            // When the FlashOn setting is absent, both placeholders keep the visibility set in the
            // markup.
            if (config != null)
            {
                if (config.Value == "1")
                {
                    phFlash.Visible = true;
                    phFlashJs.Visible = true;
                }
                else
                {
                    phFlash.Visible = false;
                    phFlashJs.Visible = false;
                }
            }

            if (!IsPostBack)
            {
                articleBll = new ArticleBll();
                List<Article> articles = articleBll.Query(1, 10, out totalCount);
                rpNews.DataSource = articles;
                rpNews.DataBind();
                bannerBll = new BannerBll();
                List<Banner> banners = bannerBll.Query();
                if (banners.Any())
                {
                    bannerFirst.ImgUrl = banners[0].ImgUrl;
                    bannerFirst.Url = banners[0].Url;
                    bannerFirst.Target = banners[0].Target;
                    string[] imgurls = banners.Select(b => b.ImgUrl).ToArray();
                    // Joining with ',' and wrapping in single quotes turns images a.jpg and b.jpg
                    // into 'a.jpg','b.jpg'. With no banners, this field and urls stay null.
                    this.banners = string.Join("','",imgurls);
                    this.banners = "'" + this.banners + "'";
                    string[] urlList = banners.Select(b => b.Url).ToArray();
                    urls = string.Join("','", urlList);
                    urls = "'" + urls + "'";
                }
                // Only the first ten articles were bound, so a totalCount of 11 or more means a
                // second page exists.
                hasmore = totalCount > 10 ? "true" : "false";
            }
        }
    }
}
