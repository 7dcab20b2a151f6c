/*
 * Shows one article chosen by the id query value. It loads the article, sets the meta tags and
 * title, builds a breadcrumb link to the article's category list, and binds up to four articles
 * from the same category and the first twenty comments. A missing or unknown id sends the visitor
 * to the home page. The slot-2 advertisement is built on every request, postbacks included, while
 * the article and lists load only on the first request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MyCms.BLL;
using Common;
using Newtonsoft.Json;

namespace MyCms.Page
{
    public class Content : System.Web.UI.Page
    {
        protected int id = 0;
        protected Models.Article article;
        protected CommentBll commentBll;
        protected AdvertisementBll advertisementBll;
        protected string contentAD;
        protected string path;
        protected Repeater rpSameCategory;
        protected PlaceHolder phCommentList;
        protected Repeater rpCommentList;
        protected void Page_Load(object sender, EventArgs e)
        {
            advertisementBll = new AdvertisementBll();
            id = UrlHelper.GetIntParamer("id");
            
            // Advertisement 2 is used only when it exists and Isvalid is set; otherwise contentAD
            // stays null.
            Models.Advertisement ad = advertisementBll.Query(2);
            if (ad != null && ad.Isvalid)
            {
                contentAD = "<div class=\"ad2\">" + ad.Code + "</div>";
            }       
            if (!IsPostBack)
            {
                if (id > 0)
                {
                    ArticleBll articleBll = new ArticleBll();
                    article = articleBll.Query(id);
                    if (article == null)
                    {
                        // Response.Redirect ends the response by default, and the return also
                        // keeps the null article from being read below.
                        Response.Redirect("~/");
                        return;
                    }
                    MetaDescription = article.Description;
                    MetaKeywords = article.Keywords;
                    this.Title = article.Title + " - 示例网.NET技术交流站";
                    // Links to List.aspx with t set to the category id. For example, category 7
                    // gives ~/Page/List.aspx?t=7, resolved to an app-relative URL.
                    path = String.Format("<a href=\"{0}\">{1}</a>", ResolveUrl("~/Page/List.aspx?t=") + article.CategoryID, article.Category.CategoryName);
                    int total = 0;
                    // Asks for page 1 with a page size of 4 from the same category, so at most
                    // four related articles are bound.
                    List<Models.Article> r = articleBll.Query(article.CategoryID, 1, 4, out total);
                    rpSameCategory.DataSource = r;
                    rpSameCategory.DataBind();

                    commentBll = new CommentBll();
                    int count = 0;
                    // Loads the first page of twenty comments for this article, passing 2 as the
                    // second argument.
                    List<Models.Comment> cs = commentBll.Query(article.ArticleID, 2, 1, 20, out count);
                    // The comment section is hidden when the query returns null or an empty list.
                    if (cs != null && cs.Any())
                    {
                        phCommentList.Visible = true;
                        rpCommentList.DataSource = cs;
                        rpCommentList.DataBind();
                    }
                    else
                    {
                        phCommentList.Visible = false;
                    }
                    
                }
                else
                {
                    Response.Redirect("~/");
                }
            }
        }
    }
}
