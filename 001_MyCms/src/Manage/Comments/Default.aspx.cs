/*
 * Shows one page of comments, ten per page, to a logged-in user. The page number comes from p,
 * with 0 read as page 1. Comments are bound to rpComments on first load, and pages is built on
 * every load from the page number, page size and totalCount.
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

namespace MyCms.Manage.Comments
{
    public partial class Default : System.Web.UI.Page
    {
        CommentBll commentBll;
        int currP;
        int totalCount;
        protected string pages = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            currP = UrlHelper.GetIntParamer("p");
            if (currP == 0)
            {
                currP = 1;
            }
            this.Master.MapTitle = "评论列表";
            if (!UserBll.IsLogin)
            {
                Response.Redirect("~/Manage/Error.aspx?message=" + Server.UrlEncode(Prompt.TimeOut));
                return;
            }
            if (!IsPostBack)
            {

                commentBll = new CommentBll();
                List<Comment> comments = commentBll.Query(0, currP, 10, out totalCount);
                rpComments.DataSource = comments;
                rpComments.DataBind();
            }
            // The page size here must match the 10 passed to Query above, or the pager and the
            // list disagree.
            pages = PageHelper.GetPaging(currP, 10, totalCount);
        }
        public AdminMP Master
        {
            get { return (AdminMP)base.Master; }
        }
    }
}
