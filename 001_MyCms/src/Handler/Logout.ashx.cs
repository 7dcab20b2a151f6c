/*
 * Ends the administrator's login through UserBll.Logout, which needs session access, then
 * redirects to the management login page.
 */
using System.Web;
using System.Web.SessionState;
using MyCms.BLL;

namespace MyCms.Handler
{
    /// <summary>
    /// Logout 的摘要说明
    /// </summary>
    public class Logout : IHttpHandler, IRequiresSessionState
    {

        public void ProcessRequest(HttpContext context)
        {
            UserBll.Logout();
            context.Response.Redirect("~/Manage/Login.aspx");
        }

        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
