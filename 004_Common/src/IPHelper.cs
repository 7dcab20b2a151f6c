/*
 * Finds the caller's IP address from the current HTTP request and resolves an IP to a city name
 * through a configurable web lookup that answers in JSON. GetIP needs an active HttpContext.
 * GetAddressByIP turns every failure into an empty string.
 */
using Common.Baidu;
using Newtonsoft.Json;
using System.Net;
using System.Web;

namespace Common
{
    public class IPHelper
    {
        public static string GetIP()
        {
            // Sources are tried in order: the forwarded-for header, then REMOTE_ADDR, then
            // UserHostAddress, then the loopback address, so the result is never empty.
            string ipAddress = HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];
            if (string.IsNullOrEmpty(ipAddress))
            {
                ipAddress = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            }
            if (string.IsNullOrEmpty(ipAddress))
            {
                ipAddress = HttpContext.Current.Request.UserHostAddress;
            }
            if (string.IsNullOrEmpty(ipAddress))
            {
                ipAddress = "127.0.0.1";
            }

            return ipAddress;
        }

        public static string GetAddressByIP(string ip)
        {
            string address = string.Empty;
            // The IPLocationUrl setting must contain a {0} placeholder, which receives the IP.
            string url = string.Format(ConfigHelper.GetappSetting("IPLocationUrl", "http://api.map.baidu.com/location/ip?ak=YOUR_BAIDU_AK&ip={0}&coor=bd09ll"), ip);

            try
            {
                using (WebClient wc = new WebClient())
                {
                    var json = wc.DownloadString(url);
                    var ar = JsonConvert.DeserializeObject<AddressResult>(json);
                    if (ar != null && ar.status == 0)
                    {
                        address = ar.content.address_detail.city;
                    }
                }
            }
            catch
            {
                
            }
            return address;
        }
    }
}
