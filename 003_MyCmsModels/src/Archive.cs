/*
 * Pairs a month string with a count, with no logic of its own.
 */
namespace MyCms.Models
{
    public class Archive
    {
        public string month
        {
            get;
            set;
        }
        public int count
        {
            get;
            set;
        }
    }
}
