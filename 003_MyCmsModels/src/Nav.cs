/*
 * Describes one navigation link by ID, display text, URL, target and an integer sort value. The
 * class itself does no ordering or validation.
 */
namespace MyCms.Models
{
    public class Nav
    {
        public int NavID
        {
            get;
            set;
        }
        public string NavText
        {
            get;
            set;
        }
        public string NavUrl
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
