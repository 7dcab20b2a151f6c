/*
 * Stores an image posted by a logged-in administrator under Files/uploads/<login id> and answers
 * with JSON holding status and the public image URL. Requests from users who are not logged in,
 * requests with no file and files with other extensions get status false and no URL.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using MyCms.BLL;
using Newtonsoft.Json;

namespace MyCms.Handler
{
    /// <summary>
    /// Upload 的摘要说明
    /// </summary>
    public class Upload : IHttpHandler, IRequiresSessionState
    {

        public void ProcessRequest(HttpContext context)
        {
            UploadResult result = new UploadResult();
            //已登录的管理员
            if (UserBll.IsLogin)
            {
                string folder = System.IO.Path.DirectorySeparatorChar + System.IO.Path.Combine("Files", "uploads", UserBll.UserInfo.LoginID) + System.IO.Path.DirectorySeparatorChar;
                // The folder starts with a separator so that prefixing ~ gives an
                // application-relative path for MapPath.
                string folderPath = context.Server.MapPath(string.Format("~{0}",folder));
                if (!System.IO.Directory.Exists(folderPath))
                {
                    System.IO.Directory.CreateDirectory(folderPath);
                }
                //只接受图片文件，服务器可执行的扩展名（如.aspx）不保存
                string extension = context.Request.Files.Count > 0 ? System.IO.Path.GetExtension(context.Request.Files["UploadFile"].FileName) : string.Empty;
                if (new[] { ".jpg", ".jpeg", ".png", ".gif", ".bmp" }.Contains(extension, StringComparer.OrdinalIgnoreCase))
                {
                    // Path.GetExtension keeps the leading dot, so user 3 at tick count
                    // 638000000000000000 gets 3_638000000000000000_.png. The tick count keeps one
                    // user's file names apart.
                    string filename = string.Format("{0}_{1}_{2}",UserBll.UserInfo.UserID,DateTime.Now.Ticks,extension);
                    context.Request.Files["UploadFile"].SaveAs(folderPath + filename);
                    result.status = true; 
                    // The URL is built with forward slashes for the browser, while the disk path
                    // above uses the server's separator.
                    result.imgurl = "/Files/uploads/" + UserBll.UserInfo.LoginID + "/" + filename;
                }
            }
        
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
        public class UploadResult
        {
            public bool status { get; set; }
            public string imgurl { get; set; }
        }
    }

}
