/*
 * Lists articles in pages of ten, taking one source from the query string in a fixed order: a
 * positive category id t, then a month m, then a search text s, then a keyword k. Each branch
 * fills the breadcrumb path, meta description and title, then binds rpList. If none of them
 * applies, the list stays empty. The pager markup is built afterwards from p, pagesize and
 * totalCount on every request.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MyCms.BLL;
using Common;
using System.Linq;

namespace MyCms.Page
{
    public class List : System.Web.UI.Page
    {
        private string currM = string.Empty;
        private string currS = String.Empty;
        private string currK = String.Empty;
        private int currT;
        private int p;
        protected ArticleBll articleBll;
        protected CategoryBll categoryBll;
        private int totalCount;
        protected Repeater rpList;

        protected string path = string.Empty;
        protected string pageStr = string.Empty;
        protected int pagesize = 10;

        protected void Page_Load(object sender, EventArgs e)
        {
            string siteName = WebConfigBll.WebConfigs.FirstOrDefault(w => w.ConfigName == "SiteName").Value;
            currT = UrlHelper.GetIntParamer("t");
            currM = UrlHelper.GetStrParamer("m");
            currS = UrlHelper.GetStrParamer("s");
            currK = UrlHelper.GetStrParamer("k");
            // A p of 0 is treated as page 1, so paging always starts at 1 or higher.
            p = UrlHelper.GetIntParamer("p");
            if (p == 0)
            {
                p = 1;
            }
            if (!IsPostBack)
            {
                articleBll = new ArticleBll();

                if (currT > 0)
                {
                    categoryBll = new CategoryBll();
                    List<Models.Article> r = articleBll.Query(currT, p, pagesize, out totalCount);
                    Models.Category c = categoryBll.Query(currT);
                    if (c != null)
                    {
                        path = c.CategoryName;
                        rpList.DataSource = r;
                        rpList.DataBind();

                        MetaDescription = c.Description;
                        this.Title = c.CategoryName + " - " + siteName;
                    }
                    else
                    {
                        // An unknown category sends the visitor to the home page, and the articles
                        // already queried are not shown.
                        Response.Redirect("~/Default.aspx");
                    }
                }
                else if (currM != string.Empty)
                {
                    DateTime date;
                    // A month that does not parse redirects home. Response.Redirect ends the
                    // response by default, so the default date is not used below.
                    if (!DateTime.TryParse(currM, out date))
                    {
                        Response.Redirect("~/Default.aspx");
                    }
                    // The range covers one calendar month from the parsed date. For example,
                    // 2015-03-01 gives an end of 2015-04-01.
                    DateTime endDate = date.AddMonths(1);
                    List<Models.Article> r = articleBll.Query(p, pagesize, out totalCount, date, endDate);
                    // The query text is HTML-encoded before it goes into the breadcrumb.
                    path = HttpUtility.HtmlEncode(currM);
                    rpList.DataSource = r;
                    rpList.DataBind();

                    MetaDescription = currM + "文章归档";
                    this.Title = currM + "文章归档 - " + siteName;
                }
                else if (currS != string.Empty)
                {
                    List<Models.Article> r = articleBll.Query(currS, p, pagesize, out totalCount);
                    path = "搜索 " + HttpUtility.HtmlEncode(currS) + " 的结果";
                    rpList.DataSource = r;
                    rpList.DataBind();

                    MetaDescription = currS;
                    MetaKeywords = currS;
                    this.Title = currS + " - " + siteName;
                }
                else if (currK != string.Empty)
                {
                    // Tag search goes through QueryByKeyword, unlike the free-text branch above,
                    // which uses the string overload of Query.
                    List<Models.Article> r = articleBll.QueryByKeyword(currK, p, pagesize, out totalCount);
                    path = "搜索标签 " + HttpUtility.HtmlEncode(currK) + " 的结果";
                    rpList.DataSource = r;
                    rpList.DataBind();

                    MetaDescription = currK;
                    MetaKeywords = currK;
                    this.Title = currK + " - " + siteName;
                }
            }
            // On a postback no query runs, so totalCount is 0 here. For example, with p 3,
            // pagesize 10 and 42 results, GetPaging receives (3, 10, 42).
            pageStr = PageHelper.GetPaging(p, pagesize, totalCount);
        }
    }
}
