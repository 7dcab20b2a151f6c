/*
 * Static wrapper over the process-wide ASP.NET runtime cache, keyed by string.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Caching;

namespace Common
{
    public class CacheHelper
    {
        public static void Add(string key, object value, int time)
        {
            // Insert replaces any entry under the same key, and the item expires time seconds from
            // now however often it is read.
            HttpRuntime.Cache.Insert(key, value, null, DateTime.Now.AddSeconds(time), Cache.NoSlidingExpiration);
        }

        public static object Get(string key)
        {
            return HttpRuntime.Cache.Get(key);
        }

        public static void Remove(string key)
        {
            HttpRuntime.Cache.Remove(key);
        }
    }
}
