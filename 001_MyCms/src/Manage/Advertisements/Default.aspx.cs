/*
 * Lets a logged-in user view and edit two advertisement code snippets. On first load it fills
 * tbAd1 and tbAd2 from the first two items AdvertisementBll.Query returns. btnSave_Click writes
 * both boxes back as records with IDs 1 and 2, and marks both valid.
 */
using MyCms.BLL;
using MyCms.Manage.Master;
using MyCms.Models;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace MyCms.Manage.Advertisements
{
    public partial class Default : System.Web.UI.Page
    {
        AdvertisementBll advertisementBll;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (UserBll.IsLogin)
            {
                if (!IsPostBack)
                {
                    advertisementBll = new AdvertisementBll();
                    List<Advertisement> ads = advertisementBll.Query();
                    // The count guards let a list with zero or one items leave the remaining box
                    // empty instead of throwing; for example, a single ad fills only tbAd1.
                    if (ads.Count > 0 && ads[0] != null)
                    {
                        this.tbAd1.Text = ads[0].Code;
                    }
                    if (ads.Count > 1 && ads[1] != null)
                    {
                        this.tbAd2.Text = ads[1].Code;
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
            advertisementBll = new AdvertisementBll();
            Advertisement ad1 = new Advertisement { AdvertisementID = 1, AdvertisementName = "右侧边栏广告", Code = tbAd1.Text.Trim(), Isvalid = true };
            Advertisement ad2 = new Advertisement { AdvertisementID = 2, AdvertisementName = "正文下方广告", Code = tbAd2.Text.Trim(), Isvalid = true };
            advertisementBll.Save(ad1);
            advertisementBll.Save(ad2);
        }

        /// <summary>
        /// Casts the page's master to AdminMP so the page can reach MapTitle; the cast throws
        /// InvalidCastException if the page runs under another master.
        /// </summary>
        public AdminMP Master
        {
            get { return (AdminMP)base.Master; }
        }
    }
}
