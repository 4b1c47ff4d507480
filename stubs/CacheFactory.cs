// 替代品：Microsoft.Practices.EnterpriseLibrary.Caching 的 CacheFactory（无注册源提供该库）。
namespace Microsoft.Practices.EnterpriseLibrary.Caching
{
    /// <summary>
    /// 取得进程内共用的缓存管理器
    /// </summary>
    public static class CacheFactory
    {
        private static readonly CacheManager manager = new CacheManager();

        /// <summary>
        /// Always returns this one instance, unlike Enterprise Library, which builds managers from
        /// configuration.
        /// </summary>
        public static CacheManager GetCacheManager()
        {
            return manager;
        }
    }
}
