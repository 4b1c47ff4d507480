// 替代品：Microsoft.Practices.EnterpriseLibrary.Data 的 DatabaseFactory（无注册源提供该库）。
// 按 Web.config 中 dataConfiguration 节的 defaultDatabase 取连接字符串，交给 MariaDB。
using System.Collections;
using System.Configuration;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    /// <summary>
    /// 按配置创建默认数据库对象
    /// </summary>
    public static class DatabaseFactory
    {
        public static Database CreateDatabase()
        {
            Hashtable section = (Hashtable)ConfigurationManager.GetSection("dataConfiguration");
            string name = (string)section["defaultDatabase"];
            return new Database(ConfigurationManager.ConnectionStrings[name].ConnectionString);
        }
    }
}
