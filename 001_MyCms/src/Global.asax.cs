/*
 * Hooks the application events, but only the error handler does work. It sends requests that fail
 * with HTTP 404 to the site's own 404 page and leaves all other errors to the default handling.
 */
using System;
using System.Web;

namespace MyCms
{
    public class Global : System.Web.HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {
        }

        protected void Session_Start(object sender, EventArgs e)
        {

        }

        // 处理 Web 应用程序的开始请求(包括非 HTML 请求)
        protected void Application_BeginRequest(object sender, EventArgs e)
        {
        }

        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {

        }

        // 处理 Web 应用程序内引发的错误
        protected void Application_Error(object sender, EventArgs e)
        {
            if (Context != null)
            {
                var context = HttpContext.Current;
                Exception exception = context.Server.GetLastError();
                var httpException = exception as HttpException;
                if (httpException != null)
                {
                    int httpCode = httpException.GetHttpCode();
                    if (httpCode == 404)
                    {
                        // ClearError must come before the redirect, or the framework would still
                        // render its own error page for the 404.
                        context.ClearError();
                        // Passing false keeps Redirect from ending the response itself;
                        // Response.End then stops the response explicitly once the redirect is
                        // set.
                        Response.Redirect("~/Page/404.aspx", false);
                        Response.End();
                    }
                }
            }
        }

        protected void Session_End(object sender, EventArgs e)
        {

        }

        protected void Application_End(object sender, EventArgs e)
        {

        }
    }
}
