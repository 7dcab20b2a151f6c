/*
 * Calls ArticleBll.AddViewCount for article aid only when aid is positive, and always answers with
 * the same plain-text body, which carries no result.
 */
using System.Web;
using MyCms.BLL;
using Common;

namespace MyCms.Handler
{
    /// <summary>
    /// ViewCount 的摘要说明
    /// </summary>
    public class ViewCount : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            int aid = UrlHelper.GetIntParamer("aid");
            if (aid > 0)
            {
                ArticleBll.AddViewCount(aid);
            }
            context.Response.ContentType = "text/plain";
            context.Response.Write("Hello World");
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
