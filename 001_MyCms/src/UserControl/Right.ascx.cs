/*
 * Fills the sidebar. On the first request it binds the hot articles, the monthly archive and the
 * fifteen most frequent keywords from ArticleBll. On every request it wraps advertisement 1 in a
 * fixed-width box when that advertisement is valid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MyCms.BLL;
using MyCms.Models;

namespace MyCms.UserControl
{
    public class Right : System.Web.UI.UserControl
    {
        protected Repeater rpKeywords;
        protected Repeater rpHot;
        protected Repeater rpArchive;
        protected ArticleBll articleBll = new ArticleBll();
        protected AdvertisementBll advertisementBll = new AdvertisementBll();
        protected string rightAD = string.Empty;
        protected string Keywords = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                List<Models.Article> hot = articleBll.QueryHot();
                rpHot.DataSource = hot;
                rpHot.DataBind();

                List<Models.Archive> archive = articleBll.QueryArchive();
                rpArchive.DataSource = archive;
                rpArchive.DataBind();

                // Sorts keywords by Count from high to low and keeps the first fifteen; if there
                // are fewer, all of them are kept.
                List<Models.Keyword> listKeywords = (from k in articleBll.GetKeywords()
                                                     orderby k.Count descending
                                                     select k).Take(15).ToList();
                rpKeywords.DataSource = listKeywords;
                rpKeywords.DataBind();
            }
            // This sits outside the IsPostBack check, so the advertisement is rebuilt on postbacks
            // too. When it is missing or not valid, rightAD stays empty.
            Models.Advertisement ad = advertisementBll.Query(1);
            if (ad != null && ad.Isvalid)
            {
                rightAD = "<div class=\"right_content\"><div style=\"width:246px;margin:auto;\">" + ad.Code + "</div></div>";
            }
        }
    }
}
