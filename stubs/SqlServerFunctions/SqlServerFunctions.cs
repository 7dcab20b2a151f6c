// 替代件：SQLite 代替 SQL Server 时，为给定的 SQL 提供 SQL Server 的 varchar(n) 与 convert(type, value, 120)。
// 程序集加载后，System.Data.SQLite 在第一次连接前自动注册带 SQLiteFunction 特性的类。
using System;
using System.Data.SQLite;
using System.Globalization;

namespace SqlServerFunctions
{
    /// <summary>
    /// varchar(n)：类型，值为长度 n
    /// </summary>
    [SQLiteFunction(Name = "varchar", Arguments = 1, FuncType = FunctionType.Scalar)]
    public class Varchar : SQLiteFunction
    {
        public override object Invoke(object[] args)
        {
            return args[0];
        }
    }

    /// <summary>
    /// convert(varchar(n), 日期, 120)：yyyy-mm-dd hh:mi:ss，截取前 n 个字符
    /// </summary>
    [SQLiteFunction(Name = "convert", Arguments = 3, FuncType = FunctionType.Scalar)]
    public class Convert : SQLiteFunction
    {
        public override object Invoke(object[] args)
        {
            if (System.Convert.ToInt32(args[2]) != 120)
            {
                throw new NotSupportedException("convert style " + args[2]);
            }
            if (args[1] == null || args[1] is DBNull)
            {
                return null;
            }
            var text = System.Convert.ToDateTime(args[1], CultureInfo.InvariantCulture).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            return text.Substring(0, Math.Min(System.Convert.ToInt32(args[0]), text.Length));
        }
    }
}
