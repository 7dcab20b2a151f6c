/*
 * Changes the logged-in user's password. Page_Load clears ltResult on every request. btnSave_Click
 * calls UserBll.ChangePassword only when both new-password boxes match, then reports success or
 * failure.
 */
using MyCms.BLL;
using MyCms.Manage.Master;
using MyCms.Models;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace MyCms.Manage.Users
{
    public partial class UserEdit : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Master.MapTitle = "修改密码";
            if (!UserBll.IsLogin)
            {
                Response.Redirect("~/Manage/Error.aspx?message=" + Server.UrlEncode(Prompt.TimeOut));
                return;
            }
            // Page_Load runs before the click handler, so clearing here hides an old result while
            // btnSave_Click can still set a new one.
            ltResult.Text = string.Empty;

        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            string oldpassword = tbOldPassword.Text.Trim();
            string newpassword = tbPassword.Text.Trim();
            string repassword = tbRePassword.Text.Trim();
            // Mismatched entries do nothing, and ltResult stays empty.
            if (newpassword == repassword)
            {
                if (UserBll.ChangePassword(UserBll.UserInfo.UserID, oldpassword, repassword))
                {
                    ltResult.Text = "修改成功";
                }
                else
                {
                    ltResult.Text = "修改失败";
                }
            }
        }
        public AdminMP Master
        {
            get { return (AdminMP)base.Master; }
        }
    }
}
