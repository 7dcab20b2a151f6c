/*
 * Sets the admin master's title on load and does nothing else; it makes no login check.
 */
using MyCms.Manage.Master;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace MyCms.Manage
{
    public class Welcome : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Master.MapTitle = "欢迎！";
        }
        public AdminMP Master
        {
            get { return (AdminMP)base.Master; }
        }
    }
}
