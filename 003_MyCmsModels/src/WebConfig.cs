/*
 * Pairs a configuration name with a value that is always kept as a string.
 */
namespace MyCms.Models
{
    public class WebConfig
    {
        public string ConfigName
        {
            get;
            set;
        }
        public string Value
        {
            get;
            set;
        }
    }
}
