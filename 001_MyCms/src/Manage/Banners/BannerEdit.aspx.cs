/*
 * Edits a banner for a logged-in user. Page_Load reads bannerid on every request. On first load
 * with an ID above zero, it fills the form and the imgurl and imgHtml fields from the matching
 * banner. btnSave_Click builds a Banner from the form plus an imgurl request value and saves it.
 * When a positive ID comes back, it redirects to the banner list.
 */
using Common;
using MyCms.BLL;
using MyCms.Manage.Master;
using MyCms.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace MyCms.Manage.Banners
{
    public partial class BannerEdit : System.Web.UI.Page
    {
        /// <summary>
        /// Read on every request so btnSave_Click saves under the same ID the page was opened with.
        /// </summary>
        protected int bannerid;
        protected string imgHtml = string.Empty;
        protected string imgurl = string.Empty;
        BannerBll bannerBll;
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Master.MapTitle="轮播图编辑";
            bannerid = UrlHelper.GetIntParamer("bannerid");
            if (UserBll.IsLogin)
            {
                if (!IsPostBack && bannerid>0)
                {
                    bannerBll = new BannerBll();
                    List<Banner> banners = bannerBll.Query();
                    // The banner is found by scanning the whole list from Query; an ID with no
                    // match leaves the form empty.
                    Banner banner = banners.FirstOrDefault(b => b.BannerID == bannerid);
                    if(banner!=null)
                    {
                        tbBannerName.Text = banner.BannerName;
                        imgurl = banner.ImgUrl;
                        if (!string.IsNullOrEmpty(banner.ImgUrl))
                        {
                            imgHtml = "<img src=\"" + banner.ImgUrl + "\" />";
                        }
                        tbSort.Text = banner.Sort.ToString();
                        tbTarget.Text = banner.Target;
                        tbUrl.Text = banner.Url;

                    }
                    
                }
            }
            else
            {
                Response.Redirect("~/Manage/Error.aspx?message=" + Server.UrlEncode(Prompt.TimeOut));
            }
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            bannerBll = new BannerBll();
            // ImgUrl is taken from a request parameter rather than a server control, and Sort goes
            // through ConvertHelper.ToInt32.
            Banner banner = new Banner { BannerID = bannerid, BannerName = tbBannerName.Text.Trim(), ImgUrl = UrlHelper.GetStrParamer("imgurl"), Sort = ConvertHelper.ToInt32(tbSort.Text.Trim()), Target = tbTarget.Text.Trim(), Url = tbUrl.Text.Trim() };
            int newBannerID = bannerBll.Save(banner);
            if (newBannerID > 0)
            {
                Response.Redirect("Default.aspx?bannerid=" + newBannerID);
            }
        }
        public AdminMP Master
        {
            get { return (AdminMP)base.Master; }
        }
    }
}
