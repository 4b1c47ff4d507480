using Xunit;

// 测试共用同一个数据库与站点，依次运行。
// 注意：在 Mono 上，本应用域一旦用到 System.Web（如 HttpUtility、HttpContext），
// ConfigurationManager 就改读站点配置，不再读本程序集的配置（连接字符串、站点地址），
// 所以测试只在单独的应用域中使用 System.Web。
[assembly: CollectionBehavior(DisableTestParallelization = true)]
