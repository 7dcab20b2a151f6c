/*
 * Serves paged and filtered article lists, single articles, a monthly archive and keyword tallies,
 * and saves and deletes rows in Articles. Each method opens and disposes its own MyCmsEntities
 * context, and the list queries eager-load Category and User so callers can still read them after
 * disposal. The paged queries count the filtered rows into totalcount before applying Skip/Take
 * with a 1-based page index. Keyword tallies are built from every article's comma-separated
 * Keywords and cached in CacheHelper under "Keywords".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using MyCms.Models;

namespace MyCms.BLL
{
    /// <summary>
    /// Empty base type that ArticleBll, CategoryBll and NavBll derive from; it adds no members.
    /// </summary>
    public class BaseBll
    {

    }
    public class ArticleBll:BaseBll
    {
        /// <summary>
        /// 查询全部文章
        /// </summary>
        /// <param name="index">第几页</param>
        /// <param name="pagesize">页大小</param>
        /// <param name="totalcount">总记录条数</param>
        /// <returns>文章集合</returns>
        public List<Article> Query(int index, int pagesize, out int totalcount)
        {
            // A category id of 0 turns off the category filter in the overload below.
            return Query(0, index, pagesize,out totalcount);
        }
        /// <summary>
        /// 查询文章
        /// </summary>
        /// <param name="categoryid">分类id</param>
        /// <param name="index">第几页</param>
        /// <param name="pagesize">页大小</param>
        /// <param name="totalcount">总记录条是</param>
        /// <returns></returns>
        public List<Article> Query(int categoryid, int index, int pagesize, out int totalcount)
        {
            using (var db = new MyCmsEntities())
            {
                // Where(a => true) turns the query into an IQueryable<Article>, so the optional
                // filter below can be reassigned onto the same variable.
                var query = db.Articles.Include("Category").Include("User").Where(a=>true);
                if (categoryid > 0)
                {
                    // Only positive ids filter; 0 or a negative id returns articles from all
                    // categories.
                    query = query.Where(a => a.CategoryID == categoryid);
                }
                // The count runs on the filtered query before paging, so it is the total across
                // all pages, not the size of the returned page.
                totalcount=query.Count();
                // Pages are 1-based: index 3 with pagesize 10 skips 20 rows. Pinned articles come
                // first, then newest by id. An index of 0 gives a negative Skip, which throws.
                return query.OrderByDescending(a=>a.IsTop).ThenByDescending(a => a.ArticleID).Skip((index - 1)*pagesize).Take(pagesize).ToList();
            }
        }
        /// <summary>
        /// 标题搜索
        /// </summary>
        /// <param name="keyword">搜索关键字</param>
        /// <param name="index">第几页</param>
        /// <param name="pagesize">每页大小</param>
        /// <param name="totalcount">总记录数</param>
        /// <returns>文章集合</returns>
        public List<Article> Query(string keyword, int index, int pagesize, out int totalcount)
        {
            using (var dbcontext = new MyCmsEntities())
            {
                var query = dbcontext.Articles.Include("Category").Include("User").Where(a => true);
                // Contains becomes a substring match on Title; ordering here is by id only,
                // without the IsTop pinning used by the category query.
                query = query.Where(a => a.Title.Contains(keyword));
                totalcount = query.Count();
                return query.OrderByDescending(a => a.ArticleID).Skip((index - 1) * pagesize).Take(pagesize).ToList();
            }
        }
        /// <summary>
        /// 根据时间范围查询
        /// </summary>
        /// <param name="index">第几页</param>
        /// <param name="pagesize">每页大小</param>
        /// <param name="totalcount">总条数</param>
        /// <param name="starttime">开始时间</param>
        /// <param name="endtime">结束时间</param>
        /// <returns>文章集合</returns>
        public List<Article> Query(int index, int pagesize, out int totalcount,DateTime starttime,DateTime endtime)
        {
            using (var dbcontext = new MyCmsEntities())
            {
                var query = dbcontext.Articles.Include("Category").Include("User").Where(a => true);
                // The start is inclusive and the end exclusive, so consecutive ranges that share a
                // boundary never count an article twice.
                query = query.Where(a => a.CreateTime>=starttime&&a.CreateTime<endtime);
                totalcount = query.Count();
                return query.OrderByDescending(a => a.ArticleID).Skip((index - 1) * pagesize).Take(pagesize).ToList();
            }
        }

        /// <summary>
        /// 关键字搜索
        /// </summary>
        /// <param name="keyword">关键字</param>
        /// <param name="index">第几页</param>
        /// <param name="pagesize">页大小</param>
        /// <param name="totalcount">总记录条数</param>
        /// <returns>文章集合</returns>
        public List<Article> QueryByKeyword(string keyword, int index, int pagesize, out int totalcount)
        {
            using (var db = new MyCmsEntities())
            {
                var query = db.Articles.Include("Category").Include("User").Where(a => true);
                // The keyword can match anywhere in the Keywords text, so a search for part of a
                // word also finds longer keywords that contain it.
                query = query.Where(a => a.Keywords.Contains(keyword));
                totalcount = query.Count();
                return query.OrderByDescending(a => a.ArticleID).Skip((index - 1) * pagesize).Take(pagesize).ToList();
            }
        }
        /// <summary>
        /// 查询热门文章
        /// </summary>
        /// <returns></returns>
        public List<Article> QueryHot()
        {
            using (var db = new MyCmsEntities())
            {
                var query = db.Articles.Include("Category").Include("User").Where(a => true);
                // Returns the ten articles with the highest ReadCount across all articles, with no
                // paging and no total.
                return query.OrderByDescending(a => a.ReadCount).Take(10).ToList();
            }
        }
        /// <summary>
        /// 查询单个文章
        /// </summary>
        /// <param name="articleid"></param>
        /// <returns></returns>
        public Article Query(int articleid)
        {
            using (var db = new MyCmsEntities())
            {
                return db.Articles.Include("Category").Include("User").FirstOrDefault(a => a.ArticleID == articleid);
            }
        }
        /// <summary>
        /// 保存 
        /// </summary>
        /// <param name="article">文章实体</param>
        /// <returns>文章id</returns>
        public int Save(Article article)
        {
            int id = 0;
            using (var db = new MyCmsEntities())
            {
                if (article.ArticleID > 0)
                {
                    //编辑
                    var model = db.Articles.FirstOrDefault(a => a.ArticleID == article.ArticleID);
                    if (model != null)
                    {
                        // Editing copies only these seven fields; ReadCount, CreateTime and any
                        // other columns keep their stored values.
                        model.AContent = article.AContent;
                        model.CategoryID = article.CategoryID;
                        model.Description = article.Description;
                        model.IsTop = article.IsTop;
                        model.Keywords = article.Keywords;
                        model.Title = article.Title;
                        model.CoverImg = article.CoverImg;
                        db.SaveChanges();
                    }
                }
                else
                {
                    //添加
                    db.Articles.Add(article);
                    db.SaveChanges();
                }
                // Read after SaveChanges, so an insert returns the key as set by the save; if an
                // edit finds no row, the id passed in is still returned.
                id = article.ArticleID;
            }
            return id;
        }

        public List<Archive> QueryArchive()
        {
            using (var db = new MyCmsEntities())
            {
                // Convert style 120 produces yyyy-mm-dd text and varchar(7) keeps the yyyy-mm
                // part, so rows are grouped by calendar month; SqlQuery maps the month and count
                // column names onto Archive.
                var sql = "select convert(varchar(7),CreateTime,120) month,COUNT(1) count from Articles group by convert(varchar(7),CreateTime,120) order by month desc";
                return db.Database.SqlQuery<Archive>(sql).ToList();
            }
        }

        public bool Remove(int id)
        {
            using (var db = new MyCmsEntities())
            {
                var sql = "delete from Articles where articleid={0}";
                // ExecuteSqlCommand passes the {0} placeholder as a parameter; true means at least
                // one row was deleted.
                return db.Database.ExecuteSqlCommand(sql, id) > 0;
            }
        }

        public static void AddViewCount(int aid)
        {
            using (var db = new MyCmsEntities())
            {
                // The increment happens inside a single UPDATE, so two views at the same moment
                // both add to the stored value instead of one overwriting the other.
                var sql = "update Articles set ReadCount=ReadCount+1 where ArticleID={0}";
                db.Database.ExecuteSqlCommand(sql, aid);
            }
        }

        public List<Keyword> GetKeywords()
        {
            var list=new List<Keyword>();
            // A cache hit skips the database entirely; if the cached object is not a
            // List<Keyword>, the as cast returns null.
            var data = CacheHelper.Get("Keywords");
            if (data != null)
            {
                list = data as List<Keyword>;
            }
            else
            {
                using (var db = new MyCmsEntities())
                {
                    var wordlist = db.Articles.Select(a => a.Keywords).ToList();
                    var words = new System.Text.StringBuilder();
                    if (wordlist.Any())
                    {
                        foreach (var word in wordlist)
                        {
                            // A leading comma is added before every entry; the split leaves the
                            // empty items out, so they are not counted as keywords.
                            words.AppendFormat(",{0}", word);
                        }
                        // Example: Keywords "c#,sql" and "sql" build ",c#,sql,sql", which splits
                        // into c#, sql, sql and tallies c# 1 and sql 2. A null Keywords adds only
                        // a comma and contributes nothing. Entries are not trimmed, so "a, b"
                        // counts " b" separately from "b".
                        var aword = words.ToString().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        if (aword.Length > 0)
                        {
                            foreach (var keyword in aword)
                            {
                                // This is a linear search of the tally built so far, and ==
                                // compares words case-sensitively.
                                var model = list.FirstOrDefault(l => l.Word == keyword);
                                if (model != null)
                                {
                                    model.Count = model.Count+1;
                                }
                                else
                                {
                                    list.Add(new Keyword(){Count = 1,Word = keyword});
                                }
                            }
                            // Only a non-empty tally is cached, so when there are no keywords the
                            // database is read on every call.
                            if (list.Any())
                            {
                                CacheHelper.Add("Keywords",list,86400);
                            }

                        }
                    }
                    
                }
            }
            return list;
        }
    }
}
