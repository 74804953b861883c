using Xunit;

// 各部分共用全局状态（T2连接、行情登录、GlobalData），测试依次运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]
