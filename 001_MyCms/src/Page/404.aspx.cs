/*
 * Fills the not-found page's title, site address and statistic fields from WebConfigBll.WebConfigs
 * on each request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MyCms.BLL;
using System.Linq;

namespace MyCms.Page
{
    public class _404 : System.Web.UI.Page
    {
        protected string SiteAddress;
        protected string Statistic;
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            Statistic = WebConfigBll.WebConfigs.FirstOrDefault(w => w.ConfigName == "Statistic").Value;
            // The title is a fixed not-found label followed by the configured site name, so a
            // SiteName entry must be present.
            this.Title = "404 - 页面没找到 - " + WebConfigBll.WebConfigs.FirstOrDefault(w => w.ConfigName == "SiteName").Value;
            SiteAddress = WebConfigBll.WebConfigs.FirstOrDefault(w => w.ConfigName == "SiteAddress").Value;
        }
    }
}
