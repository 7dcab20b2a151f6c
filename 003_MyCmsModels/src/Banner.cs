/*
 * Entity for one banner row in MyCmsEntities.Banners; BannerID is its key by Entity Framework's
 * naming convention, and Target ends up in the home-page link's target attribute.
 */
namespace MyCms.Models
{
    public class Banner
    {
        public int BannerID
        {
            get;
            set;
        }
        public string BannerName
        {
            get;
            set;
        }
        public string ImgUrl
        {
            get;
            set;
        }
        public string Url
        {
            get;
            set;
        }
        public string Target
        {
            get;
            set;
        }
        public int Sort
        {
            get;
            set;
        }
    }
}
