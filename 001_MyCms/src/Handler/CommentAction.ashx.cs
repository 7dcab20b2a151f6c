/*
 * Accepts a reader's comment posted with a verification code and answers with a JSON
 * CommentResult. The code the VerificationCode handler put in the session is compared
 * case-insensitively with the vc parameter. On a match, the comment is stored against article aid
 * with a nickname built from the area looked up for the client IP. The session code is cleared at
 * the end of every request, so each image code works for one attempt only.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using Common;
using MyCms.BLL;
using MyCms.Models;
using Newtonsoft.Json;

namespace MyCms.Handler
{
    /// <summary>
    /// CommentAction 的摘要说明
    /// </summary>
    public class CommentAction : IHttpHandler, IRequiresSessionState
    {
        private CommentBll commentBll;
        public void ProcessRequest(HttpContext context)
        {
            CommentResult result = new CommentResult();
            object vc = context.Session["VerificationCode"];
            if (vc == null)
            {
                result.returnstr = "验证码错误";
            }
            else
            {
                string code = UrlHelper.GetStrParamer("vc");
                if (code.ToLower() != vc.ToString().ToLower())
                {
                    result.returnstr = "验证码错误";
                }
                else
                {
                    int aid =UrlHelper.GetIntParamer("aid");
                    string ip = Common.IPHelper.GetIP();
                    string content = UrlHelper.GetStrParamer("ct");
                    string nickname = string.Empty;
                    string area = Common.IPHelper.GetAddressByIP(ip);
                    // An empty area lookup gives a fixed nickname; otherwise the nickname is the
                    // area name followed by a fixed suffix.
                    if (area == string.Empty)
                    {
                        nickname = "来自星星的网友";
                    }
                    else
                    {
                        nickname = string.Format("{0}网友", area);
                    }
                    if (aid == 0 || string.IsNullOrEmpty(content))
                    {
                        result.returnstr = "信息不全";
                    }
                    else
                    {
                        commentBll = new CommentBll();
                        // Status is 2 when the CommentAuto setting equals "1" and 1 for any other
                        // value.
                        Comment comment = new Comment()
                        {
                            ArticleID = aid,
                            CContent = content,
                            CreateTime = DateTime.Now,
                            IP =  ip,
                            NickName = nickname,
                            Status = WebConfigBll.WebConfigs.FirstOrDefault(c => c.ConfigName=="CommentAuto").Value=="1"?2:1,
                            TCommentID = 0
                        };
                        int cid = commentBll.Save(comment);
                        // A positive id from Save counts as success; returnstr then holds the
                        // display line in the form yyyy-MM-dd nickname：text.
                        result.status = cid > 0;
                        result.commentid = cid;
                        result.returnstr = string.Format("{0} {1}：{2}",comment.CreateTime.ToString("yyyy-MM-dd"),comment.NickName,comment.CContent);
                    }
                }
            }
            // Clearing runs on every path, including a wrong code, so the same image code cannot
            // be tried a second time.
            context.Session["VerificationCode"] = null;
            context.Response.ContentType = "text/plain";
            context.Response.Write(JsonConvert.SerializeObject(result));
        }

        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
        public class CommentResult
        {
            public bool status { get; set; }
            public string returnstr { get; set; }
            public int commentid { get; set; }
        }
    }
}
