namespace Common
{
    public class ConvertHelper
    {
        public static int ToInt32(object obj)
        {
            int intQuestionid = 0;
            if (obj != null)
            {
                int.TryParse(obj.ToString(), out intQuestionid);
            }
            return intQuestionid;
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
