/*
 * Reads and writes advertisement slots, opening a fresh MyCmsEntities context for each call, so
 * the entities it returns are detached by the time the method ends. Save chooses between insert
 * and update by whether the id is positive.
 */
using System.Collections.Generic;
using System.Linq;
using MyCms.Models;

namespace MyCms.BLL
{
    /// <summary>
    /// 广告位
    /// </summary>
    public class AdvertisementBll
    {

        /// <summary>
        ///     查询所有的广告位置，填充到表格后台界面
        /// </summary>
        /// <returns>广告项</returns>
        public List<Advertisement> Query()
        {
            using (var db = new MyCmsEntities())
            {
                return db.Advertisements.OrderBy(a => a.AdvertisementID).ToList();
            }
        }
        /// <summary>
        /// 通过id查询广告项
        /// </summary>
        /// <param name="adid">广告id</param>
        /// <returns>广告项</returns>
        public Advertisement Query(int adid)
        {
            using (var db = new MyCmsEntities())
            {
                return db.Advertisements.FirstOrDefault(a => a.AdvertisementID == adid);
            }
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="ad"></param>
        /// <returns></returns>
        public int Save(Advertisement ad)
        {
            using (var db = new MyCmsEntities())
            {
                // A positive id means an existing row; zero or a negative id goes to the insert
                // branch.
                if (ad.AdvertisementID > 0) //修改
                {
                    //查询当前数据
                    var model = db.Advertisements.FirstOrDefault(a => a.AdvertisementID == ad.AdvertisementID);
                    // If no row has that id, nothing is written, but the caller's id is still
                    // returned.
                    if (model != null)
                    {
                        // Only Code and Isvalid are copied; other columns keep their stored
                        // values.
                        model.Code = ad.Code;
                        model.Isvalid = ad.Isvalid;
                        db.SaveChanges();
                    }
                }
                else
                {
                    db.Advertisements.Add(ad);//需要使用add方法添加目标数据
                    db.SaveChanges();//必须要有savechange方法保存
                }
            }
            // After an insert this is the key as it stands after SaveChanges; after an edit it is
            // the id passed in.
            return ad.AdvertisementID;
        }
    }
}
