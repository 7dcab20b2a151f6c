/*
 * Shows one page of articles to a logged-in user. Page_Load reads the page number from p and
 * treats 0 as page 1. It binds ten articles per page to rpList on first load, and builds the pager
 * string pages from the page number, page size and totalCount.
 */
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
    public partial class Default : System.Web.UI.Page
    {
        ArticleBll articleBll;
        int currP;
        int totalCount;
        protected string pages = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            currP = UrlHelper.GetIntParamer("p");
            // Example: when p yields 0 the list starts at page 1; p=3 asks for the third page of
            // ten.
            if (currP == 0)
            {
                currP = 1;
            }
            this.Master.MapTitle = "文章列表";
            if (UserBll.IsLogin)
            {
                if (!IsPostBack)
                {
                    articleBll = new ArticleBll();
                    List<Article> articles = articleBll.Query(0, currP, 10, out totalCount);
                    rpList.DataSource = articles;
                    rpList.DataBind();
                }
                pages = PageHelper.GetPaging(currP, 10, totalCount);
            }
            else
            {
                Response.Redirect("~/Manage/Error.aspx?message=" + Server.UrlEncode(Prompt.TimeOut));
            }
        }
        public AdminMP Master
        {
            get { return (AdminMP)base.Master; }
        }
    }
}
