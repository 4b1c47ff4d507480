// 替代品：Microsoft.Practices.EnterpriseLibrary.Caching 的 CacheManager（无注册源提供该库）。
// 内存中的键值缓存，无过期策略。
using System.Collections;

namespace Microsoft.Practices.EnterpriseLibrary.Caching
{
    /// <summary>
    /// 进程内缓存
    /// </summary>
    public class CacheManager
    {
        /// <summary>
        /// No size limit; the library scavenges past a configured item count.
        /// </summary>
        private readonly Hashtable items = Hashtable.Synchronized(new Hashtable());

        public void Add(string key, object value)
        {
            items[key] = value;
        }

        public object GetData(string key)
        {
            return items[key];
        }

        public void Remove(string key)
        {
            items.Remove(key);
        }

        public void Flush()
        {
            items.Clear();
        }
    }
}
