/*
 * Final installer page; its two buttons redirect to the management login page and to the site home
 * page, with ResolveUrl turning the ~ paths into site-absolute URLs.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace MyCms.Install
{
    public partial class Success : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void Button1_Click(object sender, EventArgs e)
        {
             Response.Redirect(this.Page.ResolveUrl("~/Manage/Login.aspx"));
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect(this.Page.ResolveUrl("~/Default.aspx"));
        }
    }
}
