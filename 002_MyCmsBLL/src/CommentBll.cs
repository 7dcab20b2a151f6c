/*
 * Pages, saves, deletes and moderates comments, with each call opening its own MyCmsEntities
 * context. The paged query applies optional article and status filters, counts the matches, and
 * then returns one 1-based page with the newest first; the status-only overload delegates to it
 * with no article filter. Status changes go through a direct UPDATE instead of loading the entity.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using MyCms.Models;

namespace MyCms.BLL
{
    public class CommentBll
    {
        /// <summary>
        /// 查询评论 可以根据文章的id进行查询
        /// </summary>
        /// <param name="articleid">文章id</param>
        /// <param name="status">状态 0表示不考虑状态</param>
        /// <param name="index">第几页</param>
        /// <param name="pagesize">页大小</param>
        /// <param name="totalcount">总记录数</param>
        /// <returns>评论集合</returns>
        public List<Comment> Query(int articleid,int status,int index,int pagesize,out int totalcount)
        {
            using (var db = new MyCmsEntities())
            {
                // Including Article loads each comment's article in the same query, so it can be
                // read after the context is disposed; Where(c => true) makes the variable an
                // IQueryable so the filters can be reassigned onto it.
                var query = db.Comments.Include("Article").Where(c => true);
                if (articleid > 0)
                {
                    query = query.Where(c => c.ArticleID == articleid);
                }

                // A status of 0 or below means no status filter.
                if (status > 0)
                {
                    query = query.Where(c => c.Status == status);
                }
                totalcount = query.Count();
                // Example: index 2 with pagesize 20 skips the 20 newest matching comments and
                // returns the next 20.
                return query.OrderByDescending(c => c.CommentID).Skip((index - 1)*pagesize).Take(pagesize).ToList();
            }
        }
        /// <summary>
        /// 查询评论
        /// </summary>
        /// <param name="status">状态</param>
        /// <param name="index">第几页</param>
        /// <param name="pagesize">页大小</param>
        /// <param name="totalcount">总记录数</param>
        /// <returns>评论集合</returns>
        public List<Comment> Query( int status, int index, int pagesize, out int totalcount)
        {
           // An article id of 0 turns off the article filter.
           return Query(0, status, index, pagesize, out totalcount);
        }

        public int Save(Comment model)
        {
            int result = 0;
            using (var db = new MyCmsEntities())
            {
                if (model.CommentID > 0)
                {
                    var commentdb = db.Comments.FirstOrDefault(c => c.CommentID == model.CommentID);
                    if (commentdb != null)
                    {
                        // Editing changes only content, status and nickname; ArticleID and other
                        // columns keep their stored values.
                        commentdb.CContent = model.CContent;
                        commentdb.Status = model.Status;
                        commentdb.NickName = model.NickName;
                        db.SaveChanges();
                    }
                }
                else
                {
                    db.Comments.Add(model);
                    db.SaveChanges();
                }
                result = model.CommentID;
            }
            return result;
        }

        public bool Remove(int id)
        {
            var result = false;
            using (var db = new MyCmsEntities())
            {
                result = db.Database.ExecuteSqlCommand("delete from comments where commentid={0}", id) > 0;
            }
        
            return result;
        }

        public bool SetStatus(int id, int status)
        {
            using (var db = new MyCmsEntities())
            {
              // status binds to {0} and id binds to {1}; true means a comment row was updated.
              return  db.Database.ExecuteSqlCommand("update comments set status = {0} where commentid ={1}",status,id)>0;
            }
        }
    }
}
