/*
 * Handles the admin login form. Button1_Click checks the session verification code, then the
 * username and password, and shows the outcome in Label1.
 */
using MyCms.BLL;
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace MyCms.Manage
{
    public partial class Login : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            object vc = Session["VerificationCode"];
            // A missing session code counts as a wrong code. The next check lowercases both sides,
            // so aB3x matches AB3X.
            if (vc == null)
            {
                Label1.Text = "验证码输入错误";
            }
            else if (vc.ToString().ToLower() != TextBox3.Text.Trim().ToLower())
            {
                Label1.Text = "验证码输入错误";
            }
            else
            {
                string username = TextBox1.Text.Trim();
                string password = TextBox2.Text.Trim();
                if (!string.IsNullOrEmpty(username) && !string.IsNullOrEmpty(password))
                {
                    if (UserBll.Login(username, password))
                    {
                        Response.Redirect("~/Manage/Default.aspx");
                    }
                    else
                    {
                        Label1.Text = "用户名或密码错误";
                    }
                }
                else
                {
                    Label1.Text = "用户名和密码必须填写";
                }
            }
            // Clears the code after each failed attempt so it cannot be reused. A successful login
            // leaves through Response.Redirect, which ends the response before this line runs.
            Session["VerificationCode"] = null;
        }
    }
}
