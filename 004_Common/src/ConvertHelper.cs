/*
 * Conversions of any object to int and string that accept null.
 */
namespace Common
{
    public class ConvertHelper
    {
        public static int ToInt32(object obj)
        {
            int result = 0;
            if (obj != null)
            {
                // A failed parse leaves 0, so "12.5" or "abc" give 0, while " 7 " gives 7.
                int.TryParse(obj.ToString(), out result);
            }
            return result;
        }

        public static string ToString(object obj)
        {
            if (obj != null)
            {
                return obj.ToString();
            }

            return string.Empty;
        }

    }
}
