/*
 * Adapts an IQEContext to the BaseStrategyEngine contract: backtests are started and stopped
 * through the context, and the context's message batches come back through OnProcessMessage. That
 * handler republishes each batch and raises error diagnostics and the final result separately. The
 * StrategyInfo passed to StartBacktest is remembered so it can be attached to that result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUABERIX.Core.Message;

namespace QUABERIX.Engine.BackTesting.IQEngine
{
    public class IQEStrategyEngine : BaseStrategyEngine
    {
        public override string Name => "IQEngine";
        public IQEContext Context { get; private set; }

        public IQEStrategyEngine()
        {
            Context = new IQEContext();
            // The subscription is made once in the constructor, so every batch the context raises
            // reaches OnProcessMessage for as long as the engine exists.
            Context.MessageEvent += OnProcessMessage;
        }

        StrategyInfo _strategyInfo;
        void OnProcessMessage(object o, List<IMessage> s)
        {
            OnMessageEvent(s);
            // Only the first error-level debug message in a batch is raised here; later errors in
            // the same batch go out only through OnMessageEvent above.
            var debugMessage = s.OfType<DebugMessage>().FirstOrDefault(m => m.Status == DebugStatus.Error);
            if (debugMessage != null)
            {
                OnDebugEvent(debugMessage);
            }
            var result = s.OfType<ResultMessage>().FirstOrDefault();
            if (result != null)
            {
                Result = result;
                // Attaches the strategy remembered by StartBacktest and stamps local wall-clock
                // time, not the backtest's simulated time.
                Result.StrategyInfo = _strategyInfo;
                Result.Time = DateTime.Now;
                OnResultEvent(Result);
            }
        }

        public override StrategyInfo CreateDefaultStrategy()
        {
            return new StrategyInfo()
            {
                StrategyEngine = "IQEngine",
                StrategyContent = "dual_thrust.py",
                StrategyId = Guid.NewGuid().ToString(),
                StartDate = new DateTime(2017, 1, 1),
                EndDate = new DateTime(2017, 12, 31),
                StartBalance = 10000000
            };
        }

        public override void Initialize()
        {
           
        }

        public override bool StartBacktest(StrategyInfo strategy)
        {
            if (IsRunning) return false;
            // Stored before the start attempt, so it is replaced even when the context throws and
            // false is returned.
            _strategyInfo = strategy;
            try
            {
                Context.StartBacktest(strategy);
            }
            catch
            {
                return false;
            }

            return true;
        }

        public override void StopBacktest()
        {
            Context.StopBacktest();
        }

        public override bool StartTrade(StrategyInfo strategy)
        {
            return false;
        }


    }
}
