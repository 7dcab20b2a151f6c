/*
 * Shows an error message passed in the message request value, after setting the admin master's
 * title.
 */
using Common;
using MyCms.Manage.Master;
using MyCms.Models;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace MyCms.Manage
{
    public class Error : System.Web.UI.Page
    {
        protected string errormessage = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Master.MapTitle = "错误页面";
            // HTML-encoded so the message renders as text, not markup.
            errormessage = HttpUtility.HtmlEncode(UrlHelper.GetStrParamer("message"));
        }
        public AdminMP Master
        {
            get { return (AdminMP)base.Master; }
        }
    }
}
