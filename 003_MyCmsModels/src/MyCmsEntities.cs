/*
 * Entity Framework context over the CMS tables, using the connection string named MyCmsEntities.
 * The static constructor turns off database initialization, so EF neither creates nor checks the
 * schema. OnModelCreating sets WebConfig's key explicitly because ConfigName does not fit the Id
 * naming convention.
 */
using System.Data.Entity;

namespace MyCms.Models
{
    /// <summary>
    /// 数据库上下文，表由 Install/init.sql 创建
    /// </summary>
    public class MyCmsEntities : DbContext
    {
        static MyCmsEntities()
        {
            Database.SetInitializer<MyCmsEntities>(null);
        }

        public MyCmsEntities()
            : base("name=MyCmsEntities")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Entity<WebConfig>().HasKey(w => w.ConfigName);
        }

        public DbSet<Advertisement> Advertisements { get; set; }
        public DbSet<Article> Articles { get; set; }
        public DbSet<Banner> Banners { get; set; }
        public DbSet<Category> Categories { get; set; }
        public DbSet<Comment> Comments { get; set; }
        public DbSet<Nav> Navs { get; set; }
        public DbSet<User> Users { get; set; }
        public DbSet<WebConfig> WebConfigs { get; set; }
    }
}
