/*
 * Creates or edits a navigation entry for a logged-in user. navid is read on every request. On
 * first load with an ID above zero, the text, URL, sort and target boxes are filled from
 * NavBll.Query. btnSave_Click saves the trimmed values under that ID.
 */
using Common;
using MyCms.BLL;
using MyCms.Manage.Master;
using MyCms.Models;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace MyCms.Manage.Navs
{
    public partial class NavEdit : System.Web.UI.Page
    {
        protected int currID;
        NavBll navBll;
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Master.MapTitle = "导航编辑";
            currID = UrlHelper.GetIntParamer("navid");
            if (!UserBll.IsLogin)
            {
                Response.Redirect("~/Manage/Error.aspx?message=" + Server.UrlEncode(Prompt.TimeOut));
                return;
            }

            if (!IsPostBack && currID > 0)
            {
                navBll = new NavBll();
                Nav nav = navBll.Query(currID);
                if (nav != null)
                {
                    tbNavText.Text = nav.NavText;
                    tbNavUrl.Text = nav.NavUrl;
                    tbSort.Text = nav.Sort.ToString();
                    tbTarget.Text = nav.Target;
                }
            }
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            // Sort is parsed by ConvertHelper.ToInt32. currID is the navid of this request, so it
            // is 0 when navid yields 0.
            Nav nav = new Nav { NavID = currID, NavText = tbNavText.Text.Trim(), NavUrl = tbNavUrl.Text.Trim(), Sort = ConvertHelper.ToInt32(tbSort.Text.Trim()), Target = tbTarget.Text.Trim() };
            navBll = new NavBll();
            int newnid = navBll.Save(nav);
            if (newnid > 0)
            {
                // Reloads the editor with the returned ID, so the saved entry opens for further
                // edits.
                Response.Redirect("~/Manage/Navs/NavEdit.aspx?navid=" + newnid);
            }
        }

        public AdminMP Master
        {
            get { return (AdminMP)base.Master; }
        }
    }
}
