/*
 * Exercises the business-layer classes directly against a throwaway SQLite database rather than
 * through the site. xUnit builds a new instance for each case, so the DatabaseTest constructor
 * gives every case its own folder as DataDirectory. It then clears cached lists, runs the
 * statements that Install.Step2 reads from init.sql, and adds one admin user. Dispose deletes the
 * folder. Parallel runs are disabled for the whole assembly, which matters because DataDirectory
 * is one value for the entire AppDomain.
 */
using System;
using System.IO;
using System.Linq;
using Common;
using MyCms.BLL;
using MyCms.Models;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MyCms.Tests
{
    /// <summary>
    /// 每个测试一个新的 SQLite 数据库：Install/init.sql 经 Step2 的脚本读取后执行
    /// </summary>
    public abstract class DatabaseTest : IDisposable
    {
        /// <summary>
        /// A fresh GUID in N form gives each instance, and so each case, its own temp folder.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "mycms-bll-" + Guid.NewGuid().ToString("N"));

        static DatabaseTest()
        {
            // Mono 初始化 System.Web 后改用网站的配置系统，先让 EF 读到本程序集的配置
            using (var db = new MyCmsEntities())
            {
                Assert.NotNull(db.Database.Connection);
            }
        }

        protected DatabaseTest()
        {
            Directory.CreateDirectory(folder);
            // A connection string using |DataDirectory| resolves against this AppDomain value, so
            // the context opens a database inside this case's folder.
            AppDomain.CurrentDomain.SetData("DataDirectory", folder);
            // Without this, cached lists would come from an earlier case's database, so the three
            // keys are removed before the new data is loaded.
            foreach (var key in new[] { "WebConfigs", "Banners", "Keywords" })
            {
                CacheHelper.Remove(key);
            }
            // The installer's own reader splits init.sql, so the same statements run here as
            // during install; each item's ToString is one SQL command.
            var sqls = new Install.Step2().ExecuteSqlFile(Path.Combine(SiteFixture.SiteSource, "Install", "init.sql"));
            using (var db = new MyCmsEntities())
            {
                foreach (var sql in sqls)
                {
                    db.Database.ExecuteSqlCommand(sql.ToString());
                }
                // The password is stored as given; no case here signs in through UserBll.
                db.Users.Add(new User { LoginID = "admin", Password = "secret", Role = 1 });
                db.SaveChanges();
            }
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        protected static int AddArticle(string title, int categoryId = 1, bool isTop = false, string keywords = "", DateTime? createTime = null, int readCount = 0)
        {
            // CreateTime defaults to now and UserID is fixed at 1; Save returns the new ArticleID
            // that the asserts use.
            return new ArticleBll().Save(new Article { Title = title, CategoryID = categoryId, IsTop = isTop, Keywords = keywords, CreateTime = createTime ?? DateTime.Now, ReadCount = readCount, UserID = 1 });
        }
    }

    public class ArticleBllTests : DatabaseTest
    {
        readonly ArticleBll bll = new ArticleBll();

        [Fact]
        public void QueryPutsPinnedFirstThenNewestAndCountsAll()
        {
            int pinned = AddArticle("pinned", isTop: true);
            var ids = Enumerable.Range(1, 12).Select(i => AddArticle("a" + i)).ToList();
            int total;
            var page1 = bll.Query(1, 10, out total);
            // With 13 articles and a page size of 10, page 1 holds the pinned one plus the nine
            // added last (a12 down to a4), and page 2 holds a3, a2 and a1. The total is 13 on
            // either page.
            Assert.Equal(13, total);
            Assert.Equal(new[] { pinned }.Concat(Enumerable.Reverse(ids).Take(9)), page1.Select(a => a.ArticleID));
            // Category 1 is named ASP.NET in the seeded data, and page items come with their
            // Category loaded.
            Assert.Equal("ASP.NET", page1[0].Category.CategoryName);
            Assert.Equal(new[] { ids[2], ids[1], ids[0] }, bll.Query(2, 10, out total).Select(a => a.ArticleID));
        }

        [Fact]
        public void QueryFiltersByCategoryTitleKeywordAndMonth()
        {
            int inCategory = AddArticle("数据库 one", categoryId: 2, keywords: "SQL,Index", createTime: new DateTime(2020, 1, 31, 23, 0, 0));
            int titled = AddArticle("needle in title", keywords: "Index", createTime: new DateTime(2020, 1, 1));
            AddArticle("other", keywords: "Web", createTime: new DateTime(2020, 2, 1));
            int total;
            // Keyword Index matches both "SQL,Index" and "Index" but not "Web".
            Assert.Equal(new[] { inCategory }, bll.Query(2, 1, 10, out total).Select(a => a.ArticleID));
            Assert.Equal(1, total);
            Assert.Equal(new[] { titled }, bll.Query("needle", 1, 10, out total).Select(a => a.ArticleID));
            Assert.Equal(new[] { titled, inCategory }, bll.QueryByKeyword("Index", 1, 10, out total).Select(a => a.ArticleID));
            // The range from 2020-01-01 to 2020-02-01 includes 23:00 on Jan 31 and excludes Feb 1,
            // so the end is exclusive. titled comes first despite its earlier date, so the order
            // follows the higher id, not CreateTime.
            var january = bll.Query(1, 10, out total, new DateTime(2020, 1, 1), new DateTime(2020, 2, 1));
            Assert.Equal(new[] { titled, inCategory }, january.Select(a => a.ArticleID));
            Assert.Equal(2, total);
        }

        [Fact]
        public void QueryHotGivesTheTenMostRead()
        {
            var ids = Enumerable.Range(1, 11).Select(i => AddArticle("a" + i, readCount: i * 10)).ToList();
            // Read counts run from 10 to 110; the ten highest are a11 down to a2, which leaves out
            // a1 with 10.
            Assert.Equal(Enumerable.Reverse(ids).Take(10), bll.QueryHot().Select(a => a.ArticleID));
        }

        [Fact]
        public void QueryArchiveCountsArticlesByMonthThroughTheGivenSql()
        {
            AddArticle("a", createTime: new DateTime(2020, 1, 31, 23, 0, 0));
            AddArticle("b", createTime: new DateTime(2020, 1, 1));
            AddArticle("c", createTime: new DateTime(2020, 12, 1));
            var archive = bll.QueryArchive();
            // 23:00 on 31 January and 1 January both fall in 2020-01 (count 2), December gives 1,
            // and the newer month comes first.
            Assert.Equal(new[] { "2020-12", "2020-01" }, archive.Select(a => a.month));
            Assert.Equal(new[] { 1, 2 }, archive.Select(a => a.count));
        }

        [Fact]
        public void GetKeywordsCountsEachWordAndNoEmptyOne()
        {
            AddArticle("a", keywords: "ASP.NET,SQL");
            AddArticle("b", keywords: "SQL");
            AddArticle("c", keywords: null);
            var words = bll.GetKeywords();
            // Keywords are split on commas and counted across articles, and null keywords add no
            // empty word. Sorting makes the comparison independent of the returned order.
            Assert.Equal(new[] { "ASP.NET:1", "SQL:2" }, words.Select(k => k.Word + ":" + k.Count).OrderBy(w => w));
        }
    }

    public class WebConfigBllTests : DatabaseTest
    {
        [Fact]
        public void SavedConfigValueIsReadAtOnceThoughTheListWasCached()
        {
            // The first read fills the cache, so Save must refresh or drop it for the second read
            // to see 新公告.
            Assert.Equal("欢迎访问本站！", WebConfigBll.WebConfigs.First(c => c.ConfigName == "Notice").Value);
            WebConfigBll.Save("Notice", "新公告");
            Assert.Equal("新公告", WebConfigBll.WebConfigs.First(c => c.ConfigName == "Notice").Value);
        }
    }

    public class CommentAndCategoryBllTests : DatabaseTest
    {
        [Fact]
        public void CommentQueryFiltersByArticleAndStatusAndSetStatusChangesIt()
        {
            int article = AddArticle("a"), other = AddArticle("b");
            var bll = new CommentBll();
            Func<int, int, int> add = (aid, status) => bll.Save(new Comment { ArticleID = aid, CContent = "c", NickName = "n", Status = status, CreateTime = DateTime.Now });
            int pending = add(article, 1);
            add(article, 2);
            add(other, 2);
            int total;
            // Before the change, article a has one approved comment, and it comes with its Article
            // loaded.
            var approved = bll.Query(article, 2, 1, 20, out total);
            Assert.Equal(1, total);
            Assert.Equal("a", approved[0].Article.Title);
            // With 0 as the first argument, this overload applies no filter and counts all three
            // comments.
            bll.Query(0, 1, 20, out total);
            Assert.Equal(3, total);
            Assert.True(bll.SetStatus(pending, 2));
            bll.Query(article, 2, 1, 20, out total);
            Assert.Equal(2, total);
            Assert.False(bll.SetStatus(9999, 2));
        }

        [Fact]
        public void CategoryRemoveTakesItsArticlesWithIt()
        {
            var bll = new CategoryBll();
            int category = bll.Save(new Category { CategoryName = "temp" });
            AddArticle("in", categoryId: category);
            int kept = AddArticle("out");
            // Removing the category deletes its article too and leaves only kept; a second Remove
            // of the same id returns false.
            Assert.True(bll.Remove(category));
            Assert.Null(bll.Query(category));
            int total;
            Assert.Equal(new[] { kept }, new ArticleBll().Query(1, 10, out total).Select(a => a.ArticleID));
            Assert.False(bll.Remove(category));
        }
    }
}
