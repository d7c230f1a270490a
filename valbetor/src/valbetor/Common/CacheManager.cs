using System.Web;
using System.Web.Caching;

namespace valbetor.Common
{
    /// <summary>The program-wide cache of the signed-in user and loaded settings.</summary>
    public static class CacheManager
    {
        public static Cache cache = HttpRuntime.Cache;
    }

    /// <summary>Hands out one shared instance of each string.</summary>
    public static class StringCache
    {
        public static string GetOrCreateCache(string value)
        {
            return string.Intern(value);
        }
    }
}
