/*
 * Collects messages from a Python backtest run, turns them into typed message objects and hands
 * them to subscribers in batches. StartBacktest resets the shared result and start time, then
 * creates and starts a runner that is given this context. PushMessage takes an iterable of Python
 * dicts, converts each one under the GIL and puts the result on a concurrent queue. A one-shot
 * timer empties that queue about once a second and raises MessageEvent. Daily statistics build up
 * in the shared result, which is sent when the system-exit message arrives.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using QUABERIX.Core.Python;
using Python.Runtime;
using static AppResources.Resources;

namespace QUABERIX.Engine.BackTesting.IQEngine
{
    public class IQEContext : IDisposable
    {
        /// <summary>
        /// Raised on the timer thread with the messages in the order they were queued, and only
        /// when the batch is non-empty.
        /// </summary>
        public event EventHandler<List<IMessage>> MessageEvent;

        /// <summary>
        /// PushMessage fills this and the timer callback empties it, possibly on different threads.
        /// </summary>
        private readonly ConcurrentQueue<IMessage> _messages;
        private readonly System.Threading.Timer _timer;
        /// <summary>
        /// Created by StartBacktest, so PushMessage needs StartBacktest to have run first.
        /// </summary>
        private ResultMessage _result;
        private IQERunner _engine;
        private DateTime _start;

        public IQEContext()
        {
            _messages = new ConcurrentQueue<IMessage>();
            // Fires once after 1000 ms with no period; OnTimerTick re-arms it.
            _timer = new System.Threading.Timer(OnTimerTick, null, 1000, Timeout.Infinite);
            TradeWrapper = new TradeWrapper();
        }

        public TradeWrapper TradeWrapper { get; set; }

        public void PushMessage(PyObject message)
        {

            IMessage result = null;
            // Every PyObject access in the loop needs the GIL, so it is held for the whole batch.
            using (Py.GIL())
            {
                foreach (PyObject t in new PyIterable(message))
                {
                    // The try sits inside the loop, so a bad item becomes a log message and the
                    // remaining items are still processed.
                    try
                    {
                        // Cleared for each item, so an unmatched type does not queue the previous
                        // item's message again.
                        result = null;
                        PyDict messageDict = new PyDict(t);
                        string type = messageDict.GetItem(GetString(1158)).ToString();
                        DateTime datetime = messageDict.GetItem(GetString(1172)).ToDateTime(GetString(1192));
                        string state = messageDict.GetItem(GetString(1248)).ToString();
                        var data = new PyDict(messageDict.GetItem(GetString(1278))).ToDict();
                        switch (type)
                        {
                            case "log":
                            // The literal "log" and the value from GetString(1310) share this
                            // branch.
                            case string alias when alias == GetString(1310):
                                {
                                    var log = (LogModel)data.Deserialize(typeof(LogModel));
                                    result = log.GetMessage();
                                    result.Time = datetime;
                                }
                                break;
                            case "risk_calculation":
                                {
                                    var risk = (RiskCalculationModel)data.Deserialize(typeof(RiskCalculationModel));
                                    result = risk.GetMessage();
                                    result.Time = datetime;
                                }
                                break;
                            case "daily_statistic":
                                {
                                    var stastistic = (DailyStatisticModel)data.Deserialize(typeof(DailyStatisticModel));
                                    result = stastistic.GetMessage();
                                    // Cut to the date, so each daily statistic is stamped at
                                    // midnight of its day.
                                    result.Time = datetime.Date;
                                    // Also stored in the shared result, so the exit result carries
                                    // every daily detail received before it.
                                    _result.Details.Add((result as DetailMessage).Detail);
                                }
                                break;
                            case "system_exit":
                                {
                                    _result.Time = datetime;
                                    // Run time in seconds. For example, a start at 10:00:00 and an
                                    // exit stamped 10:00:42.5 give 42.5.
                                    _result.CostTime = (_result.Time - _start).TotalSeconds;
                                    var @exit = (SystemExitModel)data.Deserialize(typeof(SystemExitModel));
                                    // An empty exception text, or exactly
                                    // "System.OperationCanceledException", does not produce a
                                    // runtime-error log.
                                    if (!string.IsNullOrEmpty(exit.Exception) && exit.Exception != "System.OperationCanceledException")
                                    {
                                        // These logs go on the queue before the result, so a
                                        // subscriber sees them ahead of the result in the same
                                        // batch.
                                        _messages.Enqueue(new LogMessage(_result.Time, "运行时出现异常：" + exit.Exception));
                                    }
                                    _messages.Enqueue(new LogMessage(_result.Time, string.Format("回测运行结束，用时：{0}，耗时：{1}秒", _result.Time.ToString(GetString(1664)), _result.CostTime)));
                                    result = _result;
                                }
                                break;
                            case "trade_card":
                                {
                                    var card = data.GetItem(GetString(1706)).ToString();
                                    result = new ProfilerMessage(datetime, card);
                                }
                                break;
                            case string debug when debug == GetString(1506):
                                {
                                    // Uses the runner created by StartBacktest.
                                    result = new DebugMessage(DebugStatus.Idle, _engine.FilePath);
                                }
                                break;
                        }
                        if (result != null)
                        {
                            _messages.Enqueue(result);
                        }
                    }
                    catch (Exception e)
                    {
                        _messages.Enqueue(new LogMessage(DateTime.Now, "消息处理出错：" + e.Message));
                    }
                }
            }
        }

        private List<IMessage> DequeueAll()
        {
            List<IMessage> messages = new List<IMessage>();
            IMessage message = null;
            while (_messages.TryDequeue(out message))
            {
                messages.Add(message);
            }
            return messages;
        }

        private void OnTimerTick(object o)
        {
            List<IMessage> messages = DequeueAll();
            if (messages != null && messages.Count > 0)
            {
                OnMessageEvent(messages);
            }
            // Re-armed only after the handlers return, so a slow handler delays the next tick and
            // ticks never overlap.
            _timer.Change(1000, Timeout.Infinite);
        }

        protected virtual void OnMessageEvent(List<IMessage> messages)
        {
            MessageEvent?.Invoke(this, messages);
        }

        public void StartBacktest(StrategyInfo strategyInfo)
        {
            // The start time and a fresh result are set before the runner starts, so messages from
            // the new run use them.
            _start = DateTime.Now;
            _result = new ResultMessage()
            {
                StrategyInfo = strategyInfo,
                Details = new List<StrategyDetailInfo>()
            };
            _engine = new IQERunner(this);
            _engine.StartBacktest(strategyInfo);
        }

        /// <summary>
        /// 停止回测
        /// </summary>
        public void StopBacktest()
        {
            _engine.StopBacktest();
        }

        public void Dispose()
        {
            // Only the timer is disposed; messages still in the queue are not delivered.
            _timer.Dispose();
        }
    }
}
