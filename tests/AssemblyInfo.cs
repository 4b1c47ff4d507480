using Xunit;

// 测试共用同一个数据库与站点，依次运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]
