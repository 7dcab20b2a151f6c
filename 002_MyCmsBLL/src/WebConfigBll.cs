/*
 * Serves site configuration rows from a cache, loading them from the database when the cache is
 * empty, and updates one row by name, then drops the cached list so the next read reloads it.
 */
using Common;
using MyCms.Models;
using System.Collections.Generic;
using System.Linq;


namespace MyCms.BLL
{
    public class WebConfigBll
    {
        public static List<WebConfig> WebConfigs
        {
            get
            {
                var model = CacheHelper.Get("WebConfigs");
                if (model != null)
                {
                    return model as List<WebConfig>;
                }

                using (var db = new MyCmsEntities())
                {
                    var list = db.WebConfigs.ToList();
                    // An empty table is not cached, so every read queries the database until at
                    // least one row exists.
                    if (list.Any())
                    {
                        CacheHelper.Add("WebConfigs", list, 7200);
                    }
                    return list;
                }
            }
        }

        public static void Save(string key, string value)
        {
            using (var db = new MyCmsEntities())
            {
                var m = db.WebConfigs.FirstOrDefault(c => c.ConfigName == key);
                // An unknown key changes nothing: no row is created and the cache stays as it is.
                if (m != null)
                {
                    m.Value = value;
                    db.SaveChanges();
                    CacheHelper.Remove("WebConfigs");//重新缓存
                }
            }
        }
    }
}
