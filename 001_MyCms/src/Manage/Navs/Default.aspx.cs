/*
 * Lists all navigation entries from NavBll.Query in rpNavs for a logged-in user, binding only on
 * first load. Other users are redirected to the error page, and Page_Load returns.
 */
using MyCms.BLL;
using MyCms.Manage.Master;
using MyCms.Models;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace MyCms.Manage.Navs
{
    public partial class Default : System.Web.UI.Page
    {
        NavBll navBll;
        protected void Page_Load(object sender, EventArgs e)
        {
            // The title is set before the login check, so it is set even when the user is
            // redirected.
            this.Master.MapTitle = "导航列表";
            if (!UserBll.IsLogin)
            {
                Response.Redirect("~/Manage/Error.aspx?message=" + Server.UrlEncode(Prompt.TimeOut));
                return;
            }
            if (!IsPostBack)
            {
                navBll = new NavBll();
                List<Nav> navs = navBll.Query();
                rpNavs.DataSource = navs;
                rpNavs.DataBind();
            }

        }
        public AdminMP Master
        {
            get { return (AdminMP)base.Master; }
        }
    }
}
