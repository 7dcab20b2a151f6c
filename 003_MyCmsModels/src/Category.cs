/*
 * Entity for one article category; CategoryID is its key by Entity Framework's naming convention.
 */
namespace MyCms.Models
{
    public class Category
    {
        public int CategoryID
        {
            get;
            set;
        }
        public string CategoryName
        {
            get;
            set;
        }
        public string Description
        {
            get;
            set;
        }
    }
}
