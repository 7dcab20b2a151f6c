/*
 * Builds an HTML block of page links for the current request URL, one link per page, and styles
 * the link for the current page.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace Common
{
    public class PageHelper
    {
        /// <summary>
        /// 取得默认页码
        /// </summary>
        public static string GetPaging(int pagenum, int pagesize, int totalcount)
        {
            StringBuilder sb = new StringBuilder();
            // Ceiling division: 25 items at 10 per page gives 2 + 1 = 3 pages, and a pagesize of 0
            // throws DivideByZeroException.
            int totalpagecount = totalcount % pagesize == 0 ? totalcount / pagesize : totalcount / pagesize + 1;
            // With one page or none, the result is an empty string.
            if (totalpagecount > 1)
            {
                string path = System.Web.HttpContext.Current.Request.Url.AbsoluteUri;
                Regex regex = new Regex(@"p=\d+", RegexOptions.IgnoreCase);

                sb.AppendFormat("<div class=\"pages\">");
                for (int i = 1; i <= totalpagecount; i++)
                {
                    // An existing p=N is rewritten, so for i = 3, ?p=2&x=1 becomes ?p=3&x=1.
                    // Otherwise p is appended after ? or &.
                    if (regex.Match(path).Success)
                    {
                        sb.AppendFormat("<a {2} href=\"{0}\">{1}</a>", HttpUtility.HtmlAttributeEncode(regex.Replace(path, "p=" + i)), i, i == pagenum ? "style=\"color:#d9534f;text-decoration:underline;\"": string.Empty);
                    }
                    else
                    {
                        sb.AppendFormat("<a {2} href=\"{0}\">{1}</a>", HttpUtility.HtmlAttributeEncode(path + (path.Contains("?") ? "&p=" : "?p=") + i), i, i == pagenum ? "style=\"color:#d9534f;text-decoration:underline;\"" : string.Empty);
                    }
                }
                sb.Append("</div>");
            }
            return sb.ToString();
        }

    }
}
