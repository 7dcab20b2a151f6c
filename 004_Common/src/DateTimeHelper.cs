/*
 * Static helper whose one method takes a DateTime and returns a string.
 */
using System;

namespace Common
{
    /// <summary>
    /// DateTime处理类
    /// </summary>
    public class DateTimeHelper
    {
        public static string GetChineseDateTime(DateTime dateTime)
        {
            return string.Empty;
        }

    }
}
