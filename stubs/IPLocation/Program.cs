// 替代件：IP 定位 Web 服务在此不可达。在 127.0.0.1 的给定端口上回答 GET /location/ip?ip=...，
// 城市由同目录 ranges.txt 中的地址段查出（示例数据，每行：起始地址 结束地址 城市）。
// 用法：mono IPLocation.exe 端口
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace IPLocation
{
    public class Program
    {
        public static void Main(string[] args)
        {
            var ranges = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ranges.txt"))
                .Select(line => line.Split(new[] { ' ', '\t' }, 3, StringSplitOptions.RemoveEmptyEntries))
                .Where(parts => parts.Length == 3)
                .Select(parts => new { First = ToNumber(parts[0]).Value, Last = ToNumber(parts[1]).Value, City = parts[2].Trim() })
                .ToList();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
            listener.Start();
            while (true)
            {
                var context = listener.GetContext();
                if (context.Request.HttpMethod != "GET" || context.Request.Url.AbsolutePath != "/location/ip")
                {
                    context.Response.StatusCode = 404;
                    context.Response.Close();
                    continue;
                }
                // 只认 IPv4 地址；查不到时 status 非 0，没有 content
                long? ip = ToNumber(context.Request.QueryString["ip"]);
                var range = ranges.FirstOrDefault(r => ip >= r.First && ip <= r.Last);
                object result = range == null ? (object)new { status = 1 }
                    : new { status = 0, content = new { address = range.City, address_detail = new { city = range.City } } };
                byte[] body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(result));
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        /// <summary>IPv4 地址转为数值，以便比较；不是 IPv4 地址时为 null</summary>
        static long? ToNumber(string text)
        {
            IPAddress address;
            if (text == null || !IPAddress.TryParse(text, out address) || address.AddressFamily != System.Net.Sockets.AddressFamily.InterNetwork)
            {
                return null;
            }
            return address.GetAddressBytes().Aggregate(0L, (number, part) => number * 256 + part);
        }
    }
}
