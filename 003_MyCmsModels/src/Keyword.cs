/*
 * Pairs a word with an integer count, with no behaviour of its own.
 */
namespace MyCms.Models
{
    public class Keyword
    {
        public string Word
        {
            get;
            set;
        }
        public int Count
        {
            get;
            set;
        }
    }
}
