/*
 * Plain data holder for an advertisement: a numeric ID, a code string, a display name and a
 * validity flag, all freely settable.
 */
namespace MyCms.Models
{
    public class Advertisement
    {
        public int AdvertisementID
        {
            get;
            set;
        }
        public string Code
        {
            get;
            set;
        }
        public string AdvertisementName
        {
            get;
            set;
        }
        public bool Isvalid
        {
            get;
            set;
        }
    }
}
