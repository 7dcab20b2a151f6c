/*
 * Reads five site-wide settings by name from the WebConfigBll.WebConfigs list on every load and
 * stores them in protected fields. The master page markup derives from this class, so it can read
 * those fields. Nav1 and Right1 are the nested navigation and sidebar controls.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MyCms.BLL;

namespace MyCms.Master
{
    public class Main : System.Web.UI.MasterPage
    {
        protected string SiteName;
        protected string SiteAddress;
        protected string Copyright;
        protected string Statistic;
        protected string Logo;
        protected ContentPlaceHolder head;
        protected HtmlForm form1;
        protected MyCms.UserControl.Nav Nav1;
        protected ContentPlaceHolder ContentPlaceHolder1;
        protected MyCms.UserControl.Right Right1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Each named entry must exist. FirstOrDefault returns null when no entry matches, and
            // Value would then be read from that null.
            SiteName = WebConfigBll.WebConfigs.FirstOrDefault(w => w.ConfigName == "SiteName").Value;
            SiteAddress = WebConfigBll.WebConfigs.FirstOrDefault(w => w.ConfigName == "SiteAddress").Value;
            Copyright = WebConfigBll.WebConfigs.FirstOrDefault(w => w.ConfigName == "Copyright").Value;
            Statistic = WebConfigBll.WebConfigs.FirstOrDefault(w => w.ConfigName == "Statistic").Value;
            Logo = WebConfigBll.WebConfigs.FirstOrDefault(w => w.ConfigName == "Logo").Value;
        }
    }
}
