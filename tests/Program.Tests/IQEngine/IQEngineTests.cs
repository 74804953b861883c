using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Python.Runtime;
using QUABERIX.Core.Python;
using QUABERIX.Engine.BackTesting;
using QUABERIX.Engine.BackTesting.Common;
using QUABERIX.Engine.BackTesting.IQEngine;
using Xunit;

namespace Program.Tests.IQEngine
{
    /// <summary>
    /// Python 引擎每个进程只能初始化一次：所有测试共用这一个夹具
    /// </summary>
    public class PythonEngineFixture
    {
        public IQEStrategyEngine Engine { get; }

        public PythonEngineFixture()
        {
            Runtime.PythonDLL = Environment.GetEnvironmentVariable("PYTHONNET_PYDLL") ?? Directory.GetDirectories("/usr/lib", "*-linux-gnu")
                .Select(d => Path.Combine(d, "libpython3.11.so.1.0")).First(File.Exists);
            // Python 在之后每次载入程序集时扫描其类型，Mono 下含 WPF 类型的程序集会因此失败：先载入全部引用的程序集
            foreach (var name in typeof(PythonEngineFixture).Assembly.GetReferencedAssemblies())
                System.Reflection.Assembly.Load(name);
            PythonEngine.Initialize();
            using (Py.GIL())
            {
                Py.Import("sys").GetAttr("path").InvokeMethod("append", new PyString(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "python")));
            }
            PythonEngine.BeginAllowThreads();
            Engine = new IQEStrategyEngine();
        }

        /// <summary>
        /// 回测 2017-01-02 ~ 2017-01-06（五个工作日），停止后返回结果和收到的日志；engine 缺省为夹具的引擎
        /// </summary>
        public (ResultMessage result, List<string> logs) Run(string source, IQEStrategyEngine engine = null)
        {
            engine = engine ?? Engine;
            var logs = new List<string>();
            ResultMessage result = null;
            var done = new ManualResetEventSlim();
            EventHandler<List<IMessage>> onMessage = (o, s) => { lock (logs) logs.AddRange(s.OfType<LogMessage>().Select(m => m.Message)); };
            EventHandler<ResultMessage> onResult = (o, r) => { result = r; done.Set(); };
            engine.MessageEvent += onMessage;
            engine.ResultEvent += onResult;
            var strategy = engine.CreateDefaultStrategy();
            strategy.StrategyContent = source;
            strategy.StartDate = new DateTime(2017, 1, 2);
            strategy.EndDate = new DateTime(2017, 1, 6);
            strategy.StartBalance = 100000;
            Assert.True(engine.StartBacktest(strategy));
            Assert.True(done.Wait(TimeSpan.FromSeconds(30)));
            engine.StopBacktest();
            SpinWait.SpinUntil(() => { lock (logs) return logs.Any(l => l.Contains("总收益率")); }, TimeSpan.FromSeconds(10));
            engine.MessageEvent -= onMessage;
            engine.ResultEvent -= onResult;
            return (result, logs);
        }
    }

    public class IQEngineTests : IClassFixture<PythonEngineFixture>
    {
        private readonly PythonEngineFixture _fixture;

        public IQEngineTests(PythonEngineFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public void Backtest_SendsDailyDetailsAndLogs()
        {
            var (result, logs) = _fixture.Run(@"
def init(context):
    logger.info('init')

def handle_bar(context, day):
    if day.day == 3:
        order('600000.XSHG', 100, 10.0)
    elif day.day == 5:
        order('600000.XSHG', -100, 11.0)
        logger.info('sold')
");
            Assert.Equal(new[] { 2, 3, 4, 5, 6 }, result.Details.Select(d => d.DateTime.Day));
            Assert.Equal(100, result.Details[1].Positions.Single().HoldAmount);
            Assert.Equal("sell", result.Details[3].Transactions.Single().BusinessDirection);
            Assert.Empty(result.Details[4].Positions);
            // 100000 - 1000 - 0.3（佣金）+ 1100 - 0.33（佣金）- 1.1（印花税）
            Assert.Equal(0.0009827, result.Details[4].AlgorithmPeriodReturn, 7);
            Assert.Contains("INFO : init", logs);
            Assert.Contains("INFO : sold", logs);
            Assert.Contains(logs, l => l.StartsWith("回测运行结束"));
            Assert.Contains("INFO : 2017-01-02 ~ 2017-01-06 总收益率：0.0983%", logs);
        }

        [Fact]
        public void PythonError_ReachesExitMessage()
        {
            var (result, logs) = _fixture.Run("def init(context):\n    raise ValueError('boom')\n");
            Assert.Empty(result.Details);
            Assert.Contains("运行时出现异常：ValueError: boom", logs);
        }

        [Fact]
        public void StrategyExit_ReachesExitMessage()
        {
            var (result, logs) = _fixture.Run("import sys\ndef init(context):\n    sys.exit(1)\n");
            Assert.Empty(result.Details);
            Assert.Contains(logs, l => l.StartsWith("运行时出现异常："));
        }

        [Fact]
        public void StopBacktest_StopsRunningBacktest()
        {
            var engine = _fixture.Engine;
            ResultMessage result = null;
            var started = new ManualResetEventSlim();
            var done = new ManualResetEventSlim();
            EventHandler<List<IMessage>> onMessage = (o, s) => { if (s.OfType<LogMessage>().Any(m => m.Message.Contains("回测开始"))) started.Set(); };
            EventHandler<ResultMessage> onResult = (o, r) => { result = r; done.Set(); };
            engine.MessageEvent += onMessage;
            engine.ResultEvent += onResult;
            // 2017 全年约 260 个工作日，每日 0.05 秒
            var strategy = engine.CreateDefaultStrategy();
            strategy.StrategyContent = "import time\ndef init(context):\n    pass\n\ndef handle_bar(context, day):\n    time.sleep(0.05)\n";
            Assert.True(engine.StartBacktest(strategy));
            Assert.True(started.Wait(TimeSpan.FromSeconds(10)));
            engine.StopBacktest();
            Assert.True(done.Wait(TimeSpan.FromSeconds(30)));
            engine.MessageEvent -= onMessage;
            engine.ResultEvent -= onResult;
            Assert.True(result.Details.Count < 100);
        }

        [Fact]
        public void SecondEngine_GetsItsOwnMessages()
        {
            // 夹具的引擎先回测一次，再由第二个引擎回测：第二个引擎收到它自己的日志和结果
            _fixture.Run("def init(context):\n    pass\n");
            var second = new IQEStrategyEngine();
            var (result, logs) = _fixture.Run("def init(context):\n    logger.info('second')\n", second);
            second.Context.Dispose();
            Assert.Equal(5, result.Details.Count);
            Assert.Contains("INFO : second", logs);
        }

        [Fact]
        public void AccountQuery_ReturnsPositions()
        {
            var wrapper = new TradeWrapper();
            wrapper.SetTradeHandler(new TradeHandler());
            using (Py.GIL())
            {
                PyObject accounts = wrapper.ToPython().InvokeMethod("OnAccountQuery", PyObject.None);
                Assert.Equal(5000.0, accounts["stock"]["money"].As<double>());
                Assert.Equal(100.0, accounts["stock"]["positions"]["600000.XSHG"]["total_amount"].As<double>());
            }
        }

        [Fact]
        public void RiskCalculation_KeepsBenchmarkAnnualReturn()
        {
            var data = new Dictionary<string, object> { { "annual_return", 0.12 }, { "benchmark_annual_return", 0.05 } };
            var risk = (RiskCalculationModel)data.Deserialize(typeof(RiskCalculationModel));
            Assert.Equal(0.05, ((DetailMessage)risk.GetMessage()).Detail.BenchmarkPeriodReturn);
        }
    }

    public class TradeHandler : BaseTradeHandler
    {
        public override Portfolio GetPortfolio()
        {
            var position = new StockPosition { Symbol = "600000.XSHG", Amount = 100, AvgPrice = 10 };
            return new Portfolio { Accounts = new List<Account> { new Account { AccountName = "stock", TotalCash = 5000, Positions = new List<Position> { position } } } };
        }

        public override void SubmitOrder(Order order)
        {
        }
    }

    public class IQEStrategyManagerTests
    {
        [Fact]
        public void SaveGetUpdateDelete_OnlyIQEngineStrategies()
        {
            var manager = new IQEStrategyManager();
            var mine = new StrategyInfo { StrategyEngine = "IQEngine", StartBalance = 1000 };
            var other = new StrategyInfo { StrategyEngine = "Other", StrategyId = Guid.NewGuid().ToString() };
            var id = manager.Save(mine);
            manager.Save(other);
            Assert.False(string.IsNullOrEmpty(id));
            Assert.Contains(manager.GetStrategies(), s => s.StrategyId == id);
            Assert.DoesNotContain(manager.GetStrategies(), s => s.StrategyId == other.StrategyId);

            mine.StartBalance = 2000;
            manager.Update(mine);
            Assert.Equal(2000, manager.GetStrategy(id).StartBalance);

            manager.Delete(id);
            manager.Delete(other.StrategyId);
            Assert.Null(manager.GetStrategy(id));
            Assert.Null(manager.GetStrategy(other.StrategyId));
        }
    }
}
