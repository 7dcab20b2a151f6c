/*
 * Manages banner rows and keeps the whole banner list, sorted by Sort descending, in CacheHelper
 * under "Banners". Query fills that cache on a miss, and Save and Remove evict it after writing so
 * the next Query reloads from the database.
 */
using System.Collections.Generic;
using System.Linq;
using Common;
using MyCms.Models;

namespace MyCms.BLL
{
    public class BannerBll
    {

        public List<Banner> Query()
        {
            var data = CacheHelper.Get("Banners");
            if (data != null)
            {
                return data as List<Banner>;
            }
            else
            {
                using (var db = new MyCmsEntities())
                {
                    // Higher Sort values come first.
                    var list = db.Banners.OrderByDescending(b => b.Sort).ToList();
                    // An empty table is not cached, so it is read again on each call.
                    if (list.Any())
                    {
                        CacheHelper.Add("Banners", list, 7200);
                    }
                    return list;
                }
            }
        }

        public Banner Query(int bannerid)
        {
            using (var db = new MyCmsEntities())
            {
                return db.Banners.FirstOrDefault(b => b.BannerID == bannerid);
            }
        }

        public int Save(Banner banner)
        {
            int bid = 0;
            using (var db = new MyCmsEntities())
            {
                if (banner.BannerID > 0)
                {
                    var model = db.Banners.FirstOrDefault(b => b.BannerID == banner.BannerID);
                    if (model != null)
                    {
                        // Editing copies these five fields onto the stored row; if no row is
                        // found, nothing is written.
                        model.BannerName = banner.BannerName;
                        model.ImgUrl = banner.ImgUrl;
                        model.Sort = banner.Sort;
                        model.Url = banner.Url;
                        model.Target = banner.Target;
                        db.SaveChanges();
                    }
                }
                else
                {
                    db.Banners.Add(banner);
                    db.SaveChanges();
                }
                // For an insert this is the key as set by SaveChanges; for an edit it is the id
                // passed in.
                bid = banner.BannerID;
            }

            // Eviction runs even when the edit found no row, which only causes one extra reload.
            CacheHelper.Remove("Banners");//重新缓存


            return bid;
        }

        public bool Remove(int id)
        {
            bool result = false;
            using (var db = new MyCmsEntities())
            {
                var sql = "delete from Banners where bannerid={0}";
                result = db.Database.ExecuteSqlCommand(sql, id) > 0;
                // The cache is evicted whether or not a row was deleted.
                CacheHelper.Remove("Banners");//重新缓存

                return result;
            }
        }
    }
}
