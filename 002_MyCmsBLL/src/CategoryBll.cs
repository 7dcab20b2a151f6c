/*
 * Lists, loads, saves and deletes categories, with each call using its own MyCmsEntities context.
 * Removing a category also deletes every article in it through raw SQL.
 */
using System.Collections.Generic;
using System.Linq;
using MyCms.Models;

namespace MyCms.BLL
{
    public class CategoryBll:BaseBll
    {
        public List<Category> Query()
        {
            using (var db = new MyCmsEntities())
            {
                // No ordering is applied, so rows come back in whatever order the database
                // returns.
                return db.Categories.ToList();
            }
        }

        public Category Query(int categoryid)
        {
            using (var db = new MyCmsEntities())
            {
                return db.Categories.FirstOrDefault(c => c.CategoryID == categoryid);
            }
        }

        public int Save(Category category)
        {
            int result = 0;
            using (var db = new MyCmsEntities())
            {
                if (category.CategoryID > 0)
                {
                    //编辑
                    var model = db.Categories.FirstOrDefault(c => c.CategoryID == category.CategoryID);
                    if (model != null)
                    {
                        // Only the name and the description change on edit.
                        model.CategoryName = category.CategoryName;
                        model.Description = category.Description;
                        db.SaveChanges();
                    }
                }
                else
                {
                    //新添加
                    db.Categories.Add(category);
                    db.SaveChanges();
                }
                // Read after SaveChanges, so an insert returns the key as set by the save.
                result = category.CategoryID;
            }

            return result;
        }

        public bool Remove(int id)
        {
            bool result = false;
            using (var db = new MyCmsEntities())
            {
                var sql1 = "delete from articles where CategoryID={0}";
                // Articles in the category are deleted first, so no article is left pointing at a
                // removed category; the affected-row count of this command is discarded.
                db.Database.ExecuteSqlCommand(sql1, id);
                var sql2 = "delete from Categories where CategoryID={0}";
                // The result reports only whether the category row itself was deleted.
                result = db.Database.ExecuteSqlCommand(sql2, id) > 0;
            }
            return result;
        }
    }
}
