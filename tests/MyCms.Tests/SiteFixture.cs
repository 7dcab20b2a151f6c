/*
 * Starts a private, installed copy of the CMS for integration tests and drives it over HTTP. The
 * fixture constructor copies the built site into a fresh temp directory, adds a handler that
 * echoes the session captcha, and starts IPLocation.exe on a free port. It then rewrites the
 * install template and nginx config with the chosen ports, launches fastcgi-mono-server4 and
 * nginx, waits for the install page, and runs the wizard through Browser.Post. Tests in the "site"
 * collection share that one fixture and use Sql, AddArticle and Login; Dispose stops the processes
 * and removes the directory.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace MyCms.Tests
{
    /// <summary>
    /// 运行中的网站：构建好的站点复制到临时目录，fastcgi-mono-server4 在 nginx 之后，
    /// 安装向导经由它的表单运行一次。临时副本多一个只供测试的 TestCaptcha.ashx，读出 Session 中的验证码；
    /// IP 定位服务的替代件在空闲端口上运行，临时副本的 web.config 模板指向它。
    /// </summary>
    public class SiteFixture : IDisposable
    {
        /// <summary>
        /// Walks up from the test binary directory until a folder holding MyCms.sln is found; the
        /// site source and the nginx.conf template are both located from there.
        /// </summary>
        public static readonly string Root = FindRoot(AppDomain.CurrentDomain.BaseDirectory);
        public static readonly string SiteSource = Path.Combine(Root, "001_MyCms", "src");
        /// <summary>
        /// Handler source written into the site copy; IRequiresSessionState makes the session
        /// available, so the response body is the stored verification code as text.
        /// </summary>
        const string CaptchaHandler = "<%@ WebHandler Language=\"C#\" Class=\"TestCaptcha\" %>\n" +
            "public class TestCaptcha : System.Web.IHttpHandler, System.Web.SessionState.IRequiresSessionState {\n" +
            "public void ProcessRequest(System.Web.HttpContext c) { c.Response.Write(c.Session[\"VerificationCode\"]); }\n" +
            "public bool IsReusable { get { return false; } } }";

        /// <summary>
        /// The GUID gives each fixture its own directory, which holds the site copy and the
        /// generated nginx.conf.
        /// </summary>
        readonly string temp = Path.Combine(Path.GetTempPath(), "mycms-site-" + Guid.NewGuid().ToString("N"));
        readonly Process fastcgi, ipLocation;
        public readonly string Site, BaseUrl;
        /// <summary>
        /// URL reached after each wizard post, in order: welcome page, Step1, and the last Step2
        /// attempt.
        /// </summary>
        public readonly List<string> InstallPages = new List<string>();
        /// <summary>
        /// Set during install and sent by Login when no password is passed.
        /// </summary>
        public string AdminPassword = "secret";

        static SiteFixture()
        {
            // 本进程第一次连接 SQLite 前载入 SQL Server 函数的替代件，System.Data.SQLite 会自动注册它们
            typeof(SqlServerFunctions.Convert).Assembly.GetTypes();
        }

        public SiteFixture()
        {
            Site = Path.Combine(temp, "site");
            // Directories are created first so each File.Copy below has a target; Replace swaps
            // the source prefix for the site prefix.
            foreach (var dir in Directory.GetDirectories(SiteSource, "*", SearchOption.AllDirectories))
            {
                Directory.CreateDirectory(dir.Replace(SiteSource, Site));
            }
            // With no web.config or .db copied, the wizard starts on an empty site and writes both
            // itself; anything under Files is left out too.
            foreach (var file in Directory.GetFiles(SiteSource, "*", SearchOption.AllDirectories).Where(f => !f.EndsWith("web.config") && !f.EndsWith(".db") && !f.Contains("/Files/")))
            {
                File.Copy(file, file.Replace(SiteSource, Site));
            }
            File.WriteAllText(Path.Combine(Site, "TestCaptcha.ashx"), CaptchaHandler);
            int ipLocationPort = FreePort();
            ipLocation = Process.Start(new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IPLocation.exe") + " " + ipLocationPort) { UseShellExecute = false });
            string template = Path.Combine(Site, "Install", "webconfig.txt");
            // Rewritten before the wizard runs, so the web.config that Step1 produces points at
            // the port IPLocation.exe was given.
            File.WriteAllText(template, File.ReadAllText(template).Replace("http://127.0.0.1:8081/", "http://127.0.0.1:" + ipLocationPort + "/"));
            int port = FreePort(), fastcgiPort = FreePort();
            BaseUrl = "http://127.0.0.1:" + port;
            // Fills the template placeholders: listening port, fastcgi port, document root and
            // temp directory.
            File.WriteAllText(Path.Combine(temp, "nginx.conf"), File.ReadAllText(Path.Combine(Root, "nginx.conf"))
                .Replace("@PORT@", port.ToString()).Replace("@FASTCGI@", fastcgiPort.ToString()).Replace("@ROOT@", Site).Replace("@TEMP@", temp));
            fastcgi = Process.Start(new ProcessStartInfo("fastcgi-mono-server4", "/applications=/:" + Site + " /socket=tcp:127.0.0.1:" + fastcgiPort) { UseShellExecute = false });
            // nginx is not kept as a Process; Dispose stops it with -s stop against this same
            // config.
            Process.Start(new ProcessStartInfo("nginx", "-c " + temp + "/nginx.conf") { UseShellExecute = false });

            var browser = new Browser(BaseUrl);
            // Polls up to 120 times at 500 ms, about 60 seconds; a refused connection leaves
            // Status 0. If OK never comes, the loop just ends and the posts below still run.
            for (int i = 0; i < 120 && browser.Get("/Install/Default.aspx").Status != HttpStatusCode.OK; i++)
            {
                Thread.Sleep(500);
            }
            // Each Post fetches the page first, so hidden form state goes along; Url is the final
            // address after redirects.
            InstallPages.Add(browser.Post("/Install/Default.aspx", "btnBegin", "").Url);
            InstallPages.Add(browser.Post("/Install/Step1.aspx", "tbDBAddress", "|DataDirectory|", "tbDBName", "MyCms", "btnSave", "").Url);
            // Step1 写入 web.config 后应用重启：重启前取得的 Step2 表单交给新应用时不被当作回发，空白表单又回来，再提交一次
            int tries = 0;
            // At most three Step2 posts; it stops as soon as the browser lands anywhere other than
            // Step2.
            do
            {
                browser.Post("/Install/Step2.aspx", "tbTitle", "测试站", "tbSiteAddress", BaseUrl, "tbAdmin", "admin",
                    "tbPassword", AdminPassword, "tbEmail", "admin@example.com", "btnSave", "");
            } while (browser.Url.EndsWith("/Install/Step2.aspx") && ++tries < 3);
            // Recorded even when all three tries stayed on Step2.
            InstallPages.Add(browser.Url);
        }

        public void Dispose()
        {
            // Every process is stopped and waited for before the temp directory holding the site
            // files and config is deleted.
            Process.Start("nginx", "-c " + temp + "/nginx.conf -s stop").WaitForExit();
            fastcgi.Kill();
            fastcgi.WaitForExit();
            ipLocation.Kill();
            ipLocation.WaitForExit();
            Directory.Delete(temp, true);
        }

        static string FindRoot(string dir)
        {
            // TrimEnd matters: GetDirectoryName("/a/b/") returns "/a/b", so a trailing slash would
            // recurse on the same directory.
            return File.Exists(Path.Combine(dir, "MyCms.sln")) ? dir : FindRoot(Path.GetDirectoryName(dir.TrimEnd('/')));
        }

        static int FreePort()
        {
            // Port 0 lets the system assign a free port, which is read back and released for the
            // caller.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>站点数据库上的一条 SQL，值作为参数 @p0、@p1…传入；返回第一行第一列</summary>
        public object Sql(string sql, params object[] values)
        {
            // A new connection per call, so nothing stays open between calls. Values bind by
            // position, e.g. Sql("select Title from Articles where ID=@p0", 5).
            using (var connection = new SQLiteConnection("data source=" + Path.Combine(Site, "App_Data", "MyCms.db")))
            using (var command = new SQLiteCommand(sql, connection))
            {
                connection.Open();
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                }
                return command.ExecuteScalar();
            }
        }

        public int AddArticle(string title, int categoryId = 1, bool isTop = false, string keywords = "")
        {
            // The insert produces no rows, so ExecuteScalar returns the value from the following
            // select: the new article's row id. @p1 is the body HTML, @p2 the current time.
            return Convert.ToInt32(Sql("insert into Articles (Title, Description, UserID, AContent, CreateTime, CategoryID, IsTop, ReadCount, Keywords, CoverImg) " +
                "values (@p0, 'description', 1, @p1, @p2, @p3, @p4, 0, @p5, ''); select last_insert_rowid()", title, "<p>body of " + title + "</p>", DateTime.Now, categoryId, isTop, keywords));
        }

        public Browser Login(string password = null)
        {
            var browser = new Browser(BaseUrl);
            // Captcha runs on this same browser, so the code read belongs to the cookie session
            // that the login post then uses.
            browser.Post("/Manage/Login.aspx", "TextBox1", "admin", "TextBox2", password ?? AdminPassword, "TextBox3", browser.Captcha(), "Button1", "");
            return browser;
        }
    }

    /// <summary>
    /// xUnit gives every test class marked [Collection("site")] the same SiteFixture instance.
    /// </summary>
    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<SiteFixture>
    {
    }

    /// <summary>带 Cookie 的 HTTP 客户端，跟随重定向；Post 像浏览器一样先取页面，带上表单现有的值</summary>
    public class Browser
    {
        readonly string baseUrl;
        readonly CookieContainer cookies = new CookieContainer();
        /// <summary>
        /// Overwritten by each successful Send; Post reads Html and Url from its own GET. When
        /// ForwardedFor is set, every request carries it as X-Forwarded-For.
        /// </summary>
        public string Url, Html, ContentType, ForwardedFor;
        public byte[] Bytes;
        public HttpStatusCode Status;

        public Browser(string baseUrl)
        {
            this.baseUrl = baseUrl;
        }

        public Browser Get(string path, string referer = null)
        {
            return Send(path, null, null, referer);
        }

        public Browser Send(string path, byte[] body, string contentType, string referer = null)
        {
            // Absolute URLs are used as given; anything else is appended to baseUrl.
            var request = (HttpWebRequest)WebRequest.Create(path.StartsWith("http") ? path : baseUrl + path);
            request.CookieContainer = cookies;
            request.Referer = referer;
            if (ForwardedFor != null)
            {
                request.Headers["X-Forwarded-For"] = ForwardedFor;
            }
            if (body != null)
            {
                request.Method = "POST";
                request.ContentType = contentType;
                using (var stream = request.GetRequestStream())
                {
                    stream.Write(body, 0, body.Length);
                }
            }
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException e) when (e.Response != null)
            {
                // Error statuses throw with a response attached; it is kept, so Status and Html
                // describe the error page.
                response = (HttpWebResponse)e.Response;
            }
            catch (WebException)
            {
                // No response at all: Status becomes 0 and Url, Html and Bytes keep their previous
                // values.
                Status = 0;
                return this;
            }
            using (response)
            using (var memory = new MemoryStream())
            {
                response.GetResponseStream().CopyTo(memory);
                Bytes = memory.ToArray();
                // Always decoded as UTF-8 whatever ContentType says; Bytes keeps the raw body for
                // binary checks.
                Html = Encoding.UTF8.GetString(Bytes);
                // ResponseUri is the address after any redirects were followed.
                Url = response.ResponseUri.AbsoluteUri;
                Status = response.StatusCode;
                ContentType = response.ContentType;
            }
            return this;
        }

        public string Captcha()
        {
            // The first request makes the server store a new code in the session; only then does
            // the second read return it.
            Get("/Handler/VerificationCode.ashx");
            return Get("/TestCaptcha.ashx").Html;
        }

        /// <summary>fields 为成对的控件 ID（或字段名）和值；值为 null 时不提交（如取消勾选）</summary>
        public Browser Post(string path, params string[] fields)
        {
            var form = new Dictionary<string, string>();
            Get(path);
            foreach (Match input in Regex.Matches(Html, "<input [^>]*>"))
            {
                // Only double-quoted attributes are picked up; values are HTML-decoded.
                var attributes = Regex.Matches(input.Value, "(\\w+)=\"([^\"]*)\"").Cast<Match>().ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
                string type = attributes.ContainsKey("type") ? attributes["type"] : "text";
                if (attributes.ContainsKey("name") && new[] { "text", "hidden", "password", "submit", "checkbox" }.Contains(type))
                {
                    // Unchecked checkboxes and all submit buttons become null, so only a button
                    // named in fields is sent; an input without value sends "".
                    form[attributes["name"]] = type == "checkbox" ? (attributes.ContainsKey("checked") ? "on" : null)
                        : type == "submit" ? null : attributes.ContainsKey("value") ? attributes["value"] : "";
                }
            }
            // A single newline right after the opening tag is dropped, as browsers do.
            foreach (Match area in Regex.Matches(Html, "<textarea [^>]*name=\"([^\"]+)\"[^>]*>\\r?\\n?(.*?)</textarea>", RegexOptions.Singleline))
            {
                form[area.Groups[1].Value] = WebUtility.HtmlDecode(area.Groups[2].Value);
            }
            foreach (Match select in Regex.Matches(Html, "<select name=\"([^\"]+)\".*?</select>", RegexOptions.Singleline))
            {
                // Takes the option marked selected (selected must come before value); otherwise
                // the first value in the select.
                var option = Regex.Match(select.Value, "selected=\"selected\" value=\"([^\"]*)\"");
                form[select.Groups[1].Value] = (option.Success ? option : Regex.Match(select.Value, "value=\"([^\"]*)\"")).Groups[1].Value;
            }
            for (int i = 0; i < fields.Length; i += 2)
            {
                // Matches WebForms names by suffix, e.g. "tbTitle" finds "ctl00$Main$tbTitle"; the
                // first match wins, and unknown names are added as given.
                string name = form.Keys.FirstOrDefault(k => k == fields[i] || k.EndsWith("$" + fields[i])) ?? fields[i];
                form[name] = fields[i + 1];
            }
            // Null values are left out of the urlencoded body.
            string body = string.Join("&", form.Where(f => f.Value != null).Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value)));
            // The page just fetched is sent as Referer.
            return Send(path, Encoding.UTF8.GetBytes(body), "application/x-www-form-urlencoded", Url);
        }
    }
}
