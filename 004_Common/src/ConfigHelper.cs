/*
 * Reads appSettings values and connection strings from the application's configuration file. The
 * two-argument overloads return the caller's default when the entry is absent.
 */
using System.Configuration;

namespace Common
{
    public class ConfigHelper
    {
        public static string GetappSetting(string keyName)
        {
            // An empty key yields an empty string, even in the overloads that take a default,
            // while a null key passes this check.
            if (keyName == string.Empty)
            {
                return string.Empty;
            }
            return ConfigurationManager.AppSettings[keyName];
        }

        public static string GetappSetting(string keyName, string defaultValue)
        {
            if (keyName == string.Empty)
            {
                return string.Empty;
            }
            if (ConfigurationManager.AppSettings[keyName] == null)
            {
                return defaultValue;
            }

            return ConfigurationManager.AppSettings[keyName];
        }

        public static string GetConnectionStr(string keyName)
        {
            if (keyName == string.Empty)
            {
                return string.Empty;
            }
            // When no connection string has this name, the indexer returns null, so this line
            // throws NullReferenceException.
            return ConfigurationManager.ConnectionStrings[keyName].ConnectionString;
        }

        public static string GetConnectionStr(string keyName, string defaultValue)
        {
            if (keyName == string.Empty)
            {
                return string.Empty;
            }

            if (ConfigurationManager.ConnectionStrings[keyName] == null)
            {
                return defaultValue;
            }

            return ConfigurationManager.ConnectionStrings[keyName].ConnectionString;
        }
    }
}
