/*
 * Lists every category from CategoryBll.Query in rpCategories for a logged-in user, binding only
 * on first load. A user who is not logged in is redirected to the error page with the timeout
 * prompt.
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

namespace MyCms.Manage.Categories
{
    public partial class Default : System.Web.UI.Page
    {
        CategoryBll categoryBll;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (UserBll.IsLogin)
            {
                if (!IsPostBack)
                {
                    // A new CategoryBll is created here, because the page instance and its field
                    // do not last between requests.
                    categoryBll = new CategoryBll();
                    List<Category> categories = categoryBll.Query();
                    this.rpCategories.DataSource = categories;
                    this.rpCategories.DataBind();
                }
            }
            else
            {
                Response.Redirect("~/Manage/Error.aspx?message=" + Server.UrlEncode(Prompt.TimeOut));
            }
        }
        public AdminMP Master
        {
            get { return (AdminMP)base.Master; }
        }
    }
}
