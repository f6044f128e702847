/*
 * Static wrappers over the ASP.NET application cache, which all requests share; SetCache inserts
 * with no expiration and replaces any entry already under the same key.
 */
using System;
using System.Web;

namespace Best.Framework.DALFactory
{
    /// <summary>
    /// 缓存相关的操作类(ASP.NET 应用程序缓存)
    /// </summary>
    public class DataCache
    {
        /// <summary>获取当前应用程序指定CacheKey的Cache值,没有时为null</summary>
        public static object GetCache(string CacheKey)
        {
            return HttpRuntime.Cache[CacheKey];
        }

        /// <summary>设置当前应用程序指定CacheKey的Cache值</summary>
        public static void SetCache(string CacheKey, object objObject)
        {
            HttpRuntime.Cache.Insert(CacheKey, objObject);
        }
    }
}
