/*
 * Lists all banners for a logged-in user, binding BannerBll.Query results to rpBanners on first
 * load only.
 */
using Common;
using MyCms.BLL;
using MyCms.Manage.Master;
using MyCms.Models;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace MyCms.Manage.Banners
{
    public partial class Default : System.Web.UI.Page
    {
        BannerBll bannerBll;
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Master.MapTitle="轮播图列表";
            if (!UserBll.IsLogin)
            {
                Response.Redirect("~/Manage/Error.aspx?message=" + Server.UrlEncode(Prompt.TimeOut));
                // Stops Page_Load here for a user who is not logged in, after sending them to the
                // error page with the timeout prompt.
                return;
            }
            if (!IsPostBack)
            {
                bannerBll = new BannerBll();
                List<Banner> banners = bannerBll.Query();
                rpBanners.DataSource = banners;
                rpBanners.DataBind();
            }
            
        }

        public AdminMP Master
        {
            get { return (AdminMP)base.Master; }
        }
    }
}
