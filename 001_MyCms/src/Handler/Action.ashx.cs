/*
 * Runs delete and status-change commands from the management pages, one per request. It needs a
 * logged-in session and a referring page on the same host, and reads action, id, target and status
 * from the query string. Action del removes a row of one of five kinds, and action status changes
 * only a comment's status. The user goes back to the referring page on success or to the error
 * page otherwise.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;
using Common;
using MyCms.BLL;
using MyCms.Models;

namespace MyCms.Handler
{
    /// <summary>
    /// Action 的摘要说明
    /// </summary>
    public class Action : IHttpHandler, IRequiresSessionState
    {
        private ArticleBll articleBll;
        private BannerBll bannerBll;
        private NavBll navBll;
        private CategoryBll categoryBll;
        private CommentBll commentBll;
        public void ProcessRequest(HttpContext context)
        {
            // This login check reads session state, which is why the handler implements
            // IRequiresSessionState.
            if (!UserBll.IsLogin)
            {
                context.Response.Redirect("~/Manage/Error.aspx?message=" + context.Server.UrlEncode(Prompt.TimeOut));
                return;
            }
            string reurl = string.Empty;
            bool result = false;
            //只接受从本站页面发起的操作，其他网站的链接或图片带来的请求被拒绝
            if (context.Request.UrlReferrer != null && context.Request.UrlReferrer.Host == context.Request.Url.Host)
            {
                // The referrer is kept so that a successful action returns the user to the list
                // they came from.
                reurl = context.Request.UrlReferrer.AbsoluteUri;
                string action = UrlHelper.GetStrParamer("action");
                int id = UrlHelper.GetIntParamer("id");
                string target = UrlHelper.GetStrParamer("target");
                int status = UrlHelper.GetIntParamer("status");
                // An unknown action or target leaves result false, so it ends on the error page
                // just like a failed removal.
                switch (action)
                {
                    case "del":
                        switch (target)
                        { 
                            case "article":
                                articleBll = new ArticleBll();
                                result = articleBll.Remove(id);
                                break;
                            case "banner":
                                bannerBll = new BannerBll();
                                result = bannerBll.Remove(id);
                                break;
                            case "nav":
                                navBll = new NavBll();
                                result = navBll.Remove(id);
                                break;
                            case "category":
                                categoryBll = new CategoryBll();
                                result = categoryBll.Remove(id);
                                break;
                            case "comment":
                                commentBll = new CommentBll();
                                result = commentBll.Remove(id);
                                break;
                        }
                        break;
                    case "status":
                        switch (target)
                        { 
                            case "comment":
                                commentBll = new CommentBll();
                                result = commentBll.SetStatus(id,status);
                                break;
                        }
                        break;
                }
                // A failed status change gets the same error message as a failed deletion.
                if (result)
                {
                    context.Response.Redirect(reurl);
                }
                else
                {
                    context.Response.Redirect("~/Manage/Error.aspx?message=" + context.Server.UrlEncode("删除失败！"));
                }
            }
            else
            {
                context.Response.Redirect("~/Manage/Error.aspx?message=" + context.Server.UrlEncode("非法请求！"));
            }
        }

        /// <summary>
        /// False means ASP.NET does not reuse this instance for other requests, so the Bll fields
        /// set here are never shared.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
