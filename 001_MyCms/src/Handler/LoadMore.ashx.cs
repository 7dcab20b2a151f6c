/*
 * Serves further pages of the article list as JSON for the home page's load-more control. Page p
 * is queried ten articles at a time. Each article is copied into the nested Article class, so only
 * flat fields and a formatted date are serialized, and hasmore is worked out from the total count.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using MyCms.BLL;
using MyCms.Models;
using Newtonsoft.Json;
using Common;

namespace MyCms.Handler
{
    /// <summary>
    /// LoadMore 的摘要说明
    /// </summary>
    public class LoadMore : IHttpHandler
    {
         /// <summary>
         /// Created with the handler; since IsReusable is false, each request gets a new instance.
         /// </summary>
         ArticleBll articleBll=new ArticleBll();
        public void ProcessRequest(HttpContext context)
        {
            More more = new More();
            //取前台传来的页码参数
            int pageIndex =UrlHelper.GetIntParamer("p");
            int totalcount;
            List<MyCms.Models.Article>  articles= articleBll.Query(pageIndex , 10,out totalcount);
            // When the page has no articles, status and hasmore stay false and an empty list is
            // sent.
            if(articles.Any())
            {
                more.status=true;
                // The page count is the total divided by ten, rounded up: 25 articles give 3
                // pages, so p=2 reports more and p=3 does not.
                more.hasmore=pageIndex<(totalcount%10==0?totalcount/10:totalcount/10+1);
                foreach (var a in articles)
                {
                    // CreateTime becomes a yyyy-MM-dd string and a null CoverImg becomes an empty
                    // string, so the client always receives text in both fields.
                    more.articles.Add(new Article()
                    {
                        ArticleID = a.ArticleID,
                        CategoryID = a.CategoryID,
                        CategoryName = a.Category.CategoryName,
                        CreateTime = a.CreateTime.ToString("yyyy-MM-dd"),
                        Description = a.Description,
                        Title = a.Title,
                        Keywords = a.Keywords,
                        ReadCount = a.ReadCount,
                        CoverImg = string.IsNullOrEmpty(a.CoverImg)
                                ? string.Empty
                                : a.CoverImg
                    });
                }
                
            }
            string strJson = JsonConvert.SerializeObject(more);
            context.Response.ContentType = "text/plain";
            context.Response.Write(strJson);
        }

        public bool IsReusable
        {
            get
            {
                return false;
            }
        }

        public class More
        {
            //返回状态
            public bool status { get; set; }
            //是否还有更多
            public bool hasmore { get; set; }

            public List<Article> articles=new List<Article>();
        }

        /// <summary>
        /// 自定义类，用以类型转换
        /// </summary>
        public class Article
        {
            public int ArticleID { get; set; }

            public string Title { get; set; }

            public string Description { get; set; }

            public string CreateTime { get; set; }

            public string Keywords { get; set; }

            public int ReadCount { get; set; }

            public string CategoryName { get; set; }

            public int CategoryID { get; set; }

            public string CoverImg { get; set; }
        }
    }

}
