// 示例：代替回测宿主加载 IQEngine 插件，用自带的小策略回测一周，打印收到的日志和结果
// 用法：mono IQEngineExample.exe [libpython3.11.so.1.0 的路径]
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Python.Runtime;
using QUABERIX.Engine.BackTesting;
using QUABERIX.Engine.BackTesting.IQEngine;

namespace IQEngineExample
{
    internal class Program
    {
        private const string Strategy = @"
def init(context):
    logger.info('start cash %.2f' % context.cash)

def handle_bar(context, day):
    if day.day == 3:
        order('600000.XSHG', 1000, 10.0)
        logger.info('buy 1000 at 10.00')
    elif day.day == 5:
        order('600000.XSHG', -400, 10.5)
        logger.info('sell 400 at 10.50')
";

        private static void Main(string[] args)
        {
            Runtime.PythonDLL = args.Length > 0 ? args[0] : Directory.GetDirectories("/usr/lib", "*-linux-gnu")
                .Select(d => Path.Combine(d, "libpython3.11.so.1.0")).First(File.Exists);
            PythonEngine.Initialize();
            using (Py.GIL())
            {
                Py.Import("sys").GetAttr("path").InvokeMethod("append", new PyString(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "python")));
            }
            PythonEngine.BeginAllowThreads();

            var engine = new IQEStrategyEngine();
            var done = new ManualResetEvent(false);
            engine.MessageEvent += (o, messages) =>
            {
                foreach (var log in messages.OfType<LogMessage>())
                    Console.WriteLine($"[log] {log.Time:yyyy-MM-dd} {log.Message}");
            };
            engine.ResultEvent += (o, result) =>
            {
                foreach (var d in result.Details)
                    Console.WriteLine($"[result] {d.DateTime:yyyy-MM-dd} pnl {d.Pnl:F2} return {d.AlgorithmPeriodReturn:P4} positions {string.Join(",", d.Positions.Select(p => p.StockCode + "x" + p.HoldAmount))}");
                done.Set();
            };

            var strategy = engine.CreateDefaultStrategy();
            strategy.StrategyContent = Strategy;
            strategy.StartDate = new DateTime(2017, 1, 2);
            strategy.EndDate = new DateTime(2017, 1, 8);
            strategy.StartBalance = 100000;
            Console.WriteLine("StartBacktest: " + engine.StartBacktest(strategy));
            done.WaitOne(TimeSpan.FromSeconds(60));
            engine.StopBacktest();
            Thread.Sleep(2500);
        }
    }
}
