/*
 * Creates or edits an article for a logged-in user. Page_Load reads articleid on every request and
 * binds the category list. When the ID is above zero, it also fills the form from the stored
 * article on first load. btnSubmit_Click builds a new Article from the form under that same ID and
 * saves it through ArticleBll.Save. When Save returns a positive ID, it redirects to this page
 * with that ID, so the form reloads from the stored record.
 */
using CKEditor.NET;
using Common;
using MyCms.BLL;
using MyCms.Manage.Master;
using MyCms.Models;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace MyCms.Manage.Articles
{
    public partial class ArticleEdit : System.Web.UI.Page
    {
        /// <summary>
        /// Read on every request, including postbacks, so the submit handler saves under the ID the
        /// page was opened with; when it is 0 no article is loaded.
        /// </summary>
        protected int currArticleID;
        ArticleBll articleBll;
        CategoryBll categoryBll;
        protected Article article;
        /// <summary>
        /// Creates the ArticleBll on first use and reuses it for the rest of this request.
        /// </summary>
        protected ArticleBll ArticleBll
        {
            get
            {
                if (articleBll == null)
                {
                    articleBll = new ArticleBll();
                }
                return articleBll;
            }
        }
        protected CategoryBll CategoryBll
        {
            get
            {
                if (categoryBll == null)
                {
                    categoryBll = new CategoryBll();
                }
                return categoryBll;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            currArticleID = UrlHelper.GetIntParamer("articleid");
            if (UserBll.IsLogin)
            {
                this.Master.MapTitle = "文章编辑";
                if (!IsPostBack)
                {
                    //分类列表
                    List<Category> categories = CategoryBll.Query();
                    // The list is bound before the stored category is selected below, because
                    // setting SelectedValue to a value not among the items throws
                    // ArgumentOutOfRangeException.
                    ddlCategoryID.DataSource = categories;
                    ddlCategoryID.DataTextField = "CategoryName";
                    ddlCategoryID.DataValueField = "CategoryID";
                    ddlCategoryID.DataBind();
                    //文章信息
                    if (currArticleID > 0)
                    {
                        article = ArticleBll.Query(currArticleID);
                        if (article != null)
                        {
                            this.tbTitle.Text = article.Title;
                            this.tbDescription.Text = article.Description;
                            this.tbKeywords.Text = article.Keywords;
                            ddlCategoryID.SelectedValue = article.CategoryID.ToString();
                            this.chkIsTop.Checked = article.IsTop;
                            ckeAContent.Text = article.AContent;
                        }
                        else
                        {
                            // An ID that matches no article sends the user back to the article
                            // list instead of showing an empty form.
                            Response.Redirect("Default.aspx");
                        }
                    }
                }
            }
            else
            {
                Response.Redirect("~/Manage/Error.aspx?message=" + Server.UrlEncode(Prompt.TimeOut));
            }
        }
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // The cover image path comes from a request parameter named CoverImg, not from a
            // server control.
            string coverImg = UrlHelper.GetStrParamer("CoverImg");
            // This local Article is separate from the protected field filled in Page_Load;
            // ReadCount and CreateTime are reset on every save.
            Article article = new Article();
            article.ArticleID = currArticleID;
            article.AContent = ckeAContent.Text.Trim();
            article.CategoryID = ConvertHelper.ToInt32(ddlCategoryID.SelectedValue);
            article.Description = tbDescription.Text.Trim();
            article.Title = tbTitle.Text.Trim();
            article.ReadCount = 0;
            article.Keywords = tbKeywords.Text.Trim();
            article.IsTop = chkIsTop.Checked;
            article.CreateTime = DateTime.Now;
            article.UserID = UserBll.UserInfo.UserID;
            article.CoverImg = coverImg;
            int newArticleID = ArticleBll.Save(article);
            if (newArticleID > 0)
            {
                Response.Redirect("~/Manage/Articles/ArticleEdit.aspx?articleid=" + newArticleID);
            }
        }
        public AdminMP Master
        {
            get { return (AdminMP)base.Master; }
        }
    }
}
