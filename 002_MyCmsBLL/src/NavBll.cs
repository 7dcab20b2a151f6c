/*
 * Lists, loads, saves and deletes navigation entries, with each call using its own MyCmsEntities
 * context. Save updates the row when the id is positive and inserts a new one otherwise.
 */
using System.Collections.Generic;
using System.Linq;
using MyCms.Models;

namespace MyCms.BLL
{
    public class NavBll:BaseBll
    {
        /// <summary>
        /// 查询全部
        /// </summary>
        /// <returns>导航集合</returns>
        public List<Nav> Query()
        {
            using (var db = new MyCmsEntities())
            {
                // Higher Sort values are listed first.
                return db.Navs.OrderByDescending(n => n.Sort).ToList();
            }
        }
        /// <summary>
        /// 查询单个
        /// </summary>
        /// <param name="navid">导航id</param>
        /// <returns>导航</returns>
        public Nav Query(int navid)
        {
            using (var db = new MyCmsEntities())
            {
                // Returns null when no entry has this id.
                return db.Navs.FirstOrDefault(n => n.NavID == navid);
            }
        }

        public int Save(Nav nav)
        {
            int result = 0;
            using (var db = new MyCmsEntities())
            {
                if (nav.NavID > 0)
                {
                    var navdb = db.Navs.FirstOrDefault(n => n.NavID == nav.NavID);
                    if (navdb != null)
                    {
                        // Only these four fields are copied onto the stored row; if no row has the
                        // id, nothing is saved, but the id is still returned.
                        navdb.NavText = nav.NavText;
                        navdb.NavUrl = nav.NavUrl;
                        navdb.Sort = nav.Sort;
                        navdb.Target = nav.Target;
                        db.SaveChanges();
                    }
                }
                else
                {
                    db.Navs.Add(nav);
                    db.SaveChanges();
                }
                // For an insert this is the key as set by SaveChanges.
                result = nav.NavID;
            }
            return result;
        }
        public bool Remove(int id)
        {
            using (var db = new MyCmsEntities())
            {
                var sql = "delete from navs where navid={0}";
                // True means at least one row was deleted.
                return db.Database.ExecuteSqlCommand(sql, id) > 0;
            }
        }
    }
}
