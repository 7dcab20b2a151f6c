/*
 * Creates or edits a category for a logged-in user. categoryid comes from the query string on
 * every request. On first load with an ID above zero, the name and description boxes are filled
 * from the stored category. btnSubmit_Click saves the trimmed values under that ID, then reloads
 * this page with the ID that Save returns.
 */
using Common;
using MyCms.BLL;
using MyCms.Manage.Master;
using MyCms.Models;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace MyCms.Manage.Categories
{
    public partial class CategoryEdit : System.Web.UI.Page
    {
        protected int categoryid;
        protected CategoryBll categoryBll;
        protected void Page_Load(object sender, EventArgs e)
        {
            categoryid = UrlHelper.GetIntParamer("categoryid");
            this.Master.MapTitle = "分类编辑";
            if (UserBll.IsLogin)
            {
                if (!IsPostBack && categoryid > 0)
                {
                    categoryBll = new CategoryBll();
                    Category category = categoryBll.Query(categoryid);
                    if (category != null)
                    {
                        this.tbCategoryName.Text = category.CategoryName;
                        this.tbDescription.Text = category.Description;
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
            Category category = new Category { CategoryID = categoryid, CategoryName = tbCategoryName.Text.Trim(), Description = tbDescription.Text.Trim() };
            categoryBll = new CategoryBll();
            int cid = categoryBll.Save(category);
            if (cid > 0)
            {
                // Redirecting with the returned ID reopens a new category's page in edit mode; a
                // result of 0 or less leaves the form as posted.
                Response.Redirect("CategoryEdit.aspx?categoryid=" + cid);
            }

        }
        public AdminMP Master
        {
            get { return (AdminMP)base.Master; }
        }
    }
}
