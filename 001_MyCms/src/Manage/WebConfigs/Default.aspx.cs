/*
 * Edits the site-wide settings for a logged-in user. On first load, each box and checkbox is
 * filled from the WebConfigBll.WebConfigs entry with a given ConfigName. btnSave_Click writes
 * every value back with WebConfigBll.Save, removes the WebConfigs cache entry and reads the logo
 * again. Checkboxes map to the strings 1 and 0.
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

namespace MyCms.Manage.WebConfigs
{
    public partial class Default : System.Web.UI.Page
    {
        /// <summary>
        /// A plain field, so it is null again on each request. Page_Load sets it only on first
        /// load, and btnSave_Click sets it after saving.
        /// </summary>
        protected string logo;
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Master.MapTitle = "网站设置";
            if (UserBll.IsLogin)
            {
                if (!IsPostBack)
                {
                    List<WebConfig> webConfigs = WebConfigBll.WebConfigs;
                    this.tbSiteName.Text = webConfigs.FirstOrDefault(c => c.ConfigName == "SiteName").Value;
                    this.tbMetaDescription.Text = webConfigs.FirstOrDefault(c => c.ConfigName == "MetaDescription").Value;
                    this.tbMetaKeyword.Text = webConfigs.FirstOrDefault(c => c.ConfigName == "MetaKeyword").Value;
                    this.tbStatistic.Text = webConfigs.FirstOrDefault(c => c.ConfigName == "Statistic").Value;
                    this.tbSiteAddress.Text = webConfigs.FirstOrDefault(c => c.ConfigName == "SiteAddress").Value;
                    this.tbEmail.Text = webConfigs.FirstOrDefault(c => c.ConfigName == "Email").Value;
                    this.tbNotice.Text = webConfigs.FirstOrDefault(c => c.ConfigName == "Notice").Value;
                    this.tbCopyRight.Text = webConfigs.FirstOrDefault(c => c.ConfigName == "Copyright").Value;
                    // A checkbox is ticked only when the stored value is exactly 1; any other
                    // value, such as 0 or true, leaves it clear.
                    this.chkFlashOn.Checked = webConfigs.FirstOrDefault(c => c.ConfigName == "FlashOn").Value == "1";
                    this.chkCommentAuto.Checked = webConfigs.FirstOrDefault(c => c.ConfigName == "CommentAuto").Value == "1";
                    this.logo= webConfigs.FirstOrDefault(c => c.ConfigName == "Logo").Value;
                }
            }
            else
            {
                Response.Redirect("~/Manage/Error.aspx?message=" + Server.UrlEncode(Prompt.TimeOut));
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            WebConfigBll.Save("SiteName", this.tbSiteName.Text.Trim());
            WebConfigBll.Save("SiteAddress", this.tbSiteAddress.Text.Trim());
            WebConfigBll.Save("Email", this.tbEmail.Text.Trim());
            WebConfigBll.Save("Notice", this.tbNotice.Text.Trim());
            WebConfigBll.Save("Copyright", this.tbCopyRight.Text.Trim());
            WebConfigBll.Save("FlashOn", this.chkFlashOn.Checked ? "1" : "0");
            WebConfigBll.Save("Statistic", this.tbStatistic.Text.Trim());
            WebConfigBll.Save("MetaDescription", this.tbMetaDescription.Text.Trim());
            WebConfigBll.Save("MetaKeyword", this.tbMetaKeyword.Text.Trim());
            // The logo path comes from a request parameter named logo rather than a server
            // control.
            WebConfigBll.Save("Logo",UrlHelper.GetStrParamer("logo"));
            WebConfigBll.Save("CommentAuto", this.chkCommentAuto.Checked ? "1" : "0");
            // The cache entry is removed before the logo is read back below, so that read comes
            // after all the new values were saved.
            CacheHelper.Remove("WebConfigs");
            logo = WebConfigBll.WebConfigs.FirstOrDefault(c => c.ConfigName == "Logo").Value;
        }
        public AdminMP Master { get { return (AdminMP)base.Master; } }

    }
}
