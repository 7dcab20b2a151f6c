/*
 * Installer step that creates the database schema and first content. ExecuteSqlFile splits
 * Install/init.sql into statements, which run in turn through the Entity Framework context. The
 * step then adds the administrator, two disabled advertisement slots, four navigation links, one
 * banner and two sample articles, and saves the site name, address and email as settings. The
 * administrator name and password from the form replace the seeded admin values, and the settings
 * cache entry is dropped last. Any exception is shown in ltInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MyCms.BLL;
using MyCms.Models;
using System.Collections;
using System.Data.Entity;
using System.IO;
using Common;

namespace MyCms.Install
{
    public partial class Step2 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            string rootPath = Server.MapPath("~/");
            ArrayList sqls = ExecuteSqlFile(rootPath + "Install/init.sql");
            // Nothing touches the database unless at least one statement was read.
            if (sqls.Count > 0)
            {
                using (MyCmsEntities db = new MyCmsEntities())
                {
                    try
                    {
                        foreach (var sql in sqls)
                        {
                            // Statements run one at a time in file order, so later statements can
                            // rely on objects created by earlier ones.
                            db.Database.ExecuteSqlCommand(sql.ToString());
                        }
                        //初始化管理员
                        db.Users.Add(new User(){LoginID="admin",Password=SecretHelper.Encrypt("111111"),Role=1});
                        // This first save writes the admin row, so the later FirstOrDefault query,
                        // which reads the database, can find it.
                        db.SaveChanges();

                        //网站标题
                        string title = tbTitle.Text.Trim();
                        //管理员 
                        string admin = tbAdmin.Text.Trim();
                        //管理员密码
                        string password = tbPassword.Text.Trim();
                        //邮箱
                        string email = tbEmail.Text.Trim();
                        //网站地址
                        string siteaddress = tbSiteAddress.Text.Trim();

                        //初始化广告位
                        db.Advertisements.Add(new Advertisement() { Code = "", AdvertisementName = "右侧栏广告", Isvalid = false });
                        db.Advertisements.Add(new Advertisement() { Code = "", AdvertisementName = "正文下方广告", Isvalid = false });
                        //初始化导航
                        db.Navs.Add(new Nav() { NavText = "首页", NavUrl = siteaddress, Sort = 50, Target = "_self" });
                        db.Navs.Add(new Nav() { NavText = "ASP.NET", NavUrl = siteaddress + "/Page/List.aspx?t=1", Sort = 0, Target = "_self" });
                        db.Navs.Add(new Nav() { NavText = "数据库", NavUrl = siteaddress + "/Page/List.aspx?t=2", Sort = 0, Target = "_self" });
                        db.Navs.Add(new Nav() { NavText = "项目管理", NavUrl = siteaddress + "/Page/List.aspx?t=3", Sort = 0, Target = "_self" });

                        //初始化配置信息
                        WebConfigBll.Save("SiteName", title);
                        WebConfigBll.Save("SiteAddress", siteaddress);
                        WebConfigBll.Save("Email", email);
                        
                        //初始化banners
                        db.Banners.Add(new Banner() { BannerName = "车模", ImgUrl = "http://www.demo-blog.example/Files/images/girl29.jpg", Sort=10 , Target = "_blank", Url = "http://www.demo-cms.example" });

                        //更新管理员信息
                        User user = db.Users.FirstOrDefault();
                        user.LoginID = admin;
                        user.Password = SecretHelper.Encrypt(password);
                        user.Role = 1;
                        db.SaveChanges();
                        //初始化文章
                        db.Articles.Add(new Article()
                        {
                            Title = "变形金刚4中的汽车原型 - 克尔维特",
                            CategoryID = 1,
                            CoverImg = "http://www.demo-blog.example/Files/uploads/admin/1_635407591468386367_.jpg",
                            CreateTime = DateTime.Now,
                            Description = "自从大黄蜂科迈罗在《变形金刚》里边火了以后，通用汽车在电影的广告效应中尝到了甜头，于是在接下来的续作中，他们紧接着把克尔维特Sidewope概念车一起扔进电影中。",
                            IsTop = false,
                            Keywords = "晨光CMS,免费CMS,ASP.NET",
                            ReadCount = 100,
                            UserID = 1,//admin用户
                            AContent = @"<p>
	自从大黄蜂科迈罗在《变形金刚》里边火了以后，通用汽车在电影的广告效应中尝到了甜头，于是在接下来的续作中，他们紧接着把克尔维特Sidewope概念车一起扔进电影中。</p>
<p>
	克尔维特何许车也？来看一段来自百度百科对克尔维特的简介：</p>
<blockquote>
	<p>
		雪佛兰Corvette是美国国宝级的超级跑车，亦是通用旗下最高端的超级跑车品牌。该系列诞生于1953年，至今共衍生出7代车型，其中最新的为13款C7车型。Corvette特别能体现美国人对于超级跑车的追求：狂野大气，不拘小节，狂躁的V8发动机，7.0的巨大排量（13 Z06），科尔维特-ZR1车型更是拥有638Hp的巨大马力，以及604lb-ft扭矩，0-100仅需3秒左右，最高时速更是达到了惊人的330公里/每小时，Corvette最惊人的还是永不止境的中后段加速力，Corvette的中后段加速力在比赛中常常让对手措手不及，和兰博基尼，法拉利，布加迪不同的是Corvette超级跑车不仅拥有强大的直线加速能力，还有强悍的赛道能力，仅2011年Chevrolet ZR1就在纽博格林北环赛道（Nurburgring Nordschleife）创下7分19秒63的惊人圈速成绩，这样强悍的赛道能力不是兰博基尼，所能比拟的。</p>
</blockquote>
<p>
	2014款雪佛兰搭载6.2升LT1 V8引擎，在6000转时生产总输出功率为455马力（335千瓦），它的峰值扭矩为623 Nm（460磅 - 英尺） 。敞篷车是那么强大，在6000转时能产生450马力（331千瓦），峰值扭矩为609牛米的扭矩（450磅 - 英尺），配置七速手动变速箱。这款车177英寸长，73.9英寸宽，轴距106.7英寸。在跑车里，它的性能相当暴力，在价格上，裸车均价：150.0万元平均油耗：23.0升/百公里也算是高性价比了。</p>
<p>
	接下来我们跟着套图了解一下新款克尔维特C7 Z06吧。</p>
"
                        });
                        //初始化文章
                        db.Articles.Add(new Article()
                        {
                            Title = "Hallo,World!",
                            CategoryID = 1,
                            CoverImg = "http://www.demo-blog.example/Files/uploads/admin/1_635407564025413229_.jpg",
                            CreateTime = DateTime.Now,
                            Description = "Hallo,World！这里是文章描述，用以SEO，并且在列表页会显示。欢迎您第一次使用晨光网博客，您可以通过晨光CMS网站查看CMS的常用配置方法。",
                            IsTop = false,
                            Keywords = "晨光博客,免费CMS,ASP.NET",
                            ReadCount = 100,
                            UserID = 1,//admin用户
                            AContent = "<p>Hallo,World!</p><p>这是一篇示例文章，欢迎使用晨光CMS！</p>"
                        });
                        // Writes the two articles. An exception at this point leaves everything
                        // saved earlier in place, including the executed script statements.
                        db.SaveChanges();
                        // Removing the WebConfigs cache entry after the settings are saved keeps
                        // later reads from using a copy taken before installation.
                        CacheHelper.Remove("WebConfigs");
                        Response.Redirect("Success.aspx");
                    }
                    catch (Exception ex)
                    {
                        ltInfo.Text = ex.Message;
                    }
                }
            }
            else
            {
                ltInfo.Text = "出错了！<br />数据库脚本读取失败，请检查文件完整性和目录是否具有读写权限！";
            }
        }

        #region 执行脚本

        /// <summary>
        ///  读取数据库脚本文件，按GO拆分为SQL语句
        /// </summary>
        /// <param name="varFileName">文件名</param>
        /// <returns>SQL语句列表</returns>
        public ArrayList ExecuteSqlFile(string varFileName)
        {
            // Reads the file line by line. A line exactly equal to GO, in upper case with no
            // spaces, closes the current statement; other non-empty lines are appended with a
            // trailing space, and empty lines are skipped.
            StreamReader objReader = System.IO.File.OpenText(varFileName);
            ArrayList arrySql = new ArrayList();
            string strSqlString = "";
            string strLine = "";
            
            while (objReader.Peek() > -1)
            {
                strLine = objReader.ReadLine();
                if (strLine != "")
                {
                    if (strLine != "GO")
                    {
                        strSqlString += strLine;
                        strSqlString += " ";
                    }
                    else
                    {
                        // Example: the lines CREATE TABLE T (Id int), GO and INSERT INTO T VALUES
                        // (1) give two statements, and the second is added after the loop.
                        arrySql.Add(strSqlString);
                        strSqlString = "";
                    }
                }
            }
            //最后一条语句之后没有GO时也要执行
            if (strSqlString.Trim() != "")
            {
                arrySql.Add(strSqlString);
            }

            objReader.Close();

            return arrySql;
        }
        #endregion
    }
}
