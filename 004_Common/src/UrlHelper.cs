/*
 * Reads named request values as strings or integers and maps absent ones to an empty string or 0.
 */
using System.Web;

namespace Common
{
    public static class UrlHelper
    {
        public static string GetStrParamer(string key)
        {
            if (key == string.Empty)
            {
                return string.Empty;
            }
            // Request[key] searches the query string, form, cookies and server variables and takes
            // the first match.
            if (HttpContext.Current.Request[key] != null)
            {
                return HttpContext.Current.Request[key];
            }
            return string.Empty;
        }

        public static int GetIntParamer(string key)
        {
            if (key == string.Empty)
            {
                return 0;
            }
            if (HttpContext.Current.Request[key] != null)
            {
                int retValue = 0;
                // Non-numeric values such as "abc" also come back as 0.
                int.TryParse(HttpContext.Current.Request[key], out retValue);
                return retValue;
            }
            return 0;
        }
    }
}
