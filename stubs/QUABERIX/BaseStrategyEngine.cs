// 回测宿主 QUABERIX 的替身（stubs/QUABERIX）：宿主加载的策略引擎插件的基类，和策略管理的基类
using System;
using System.Collections.Generic;

namespace QUABERIX.Engine.BackTesting
{
    public abstract class BaseStrategyEngine
    {
        public event EventHandler<List<IMessage>> MessageEvent;
        public event EventHandler<ResultMessage> ResultEvent;

        public abstract string Name { get; }
        public ResultMessage Result { get; protected set; }
        public bool IsRunning { get; protected set; }

        public abstract StrategyInfo CreateDefaultStrategy();
        public abstract void Initialize();
        public abstract bool StartBacktest(StrategyInfo strategy);
        public abstract void StopBacktest();
        public abstract bool StartTrade(StrategyInfo strategy);

        protected virtual void OnMessageEvent(List<IMessage> messages)
        {
            EventHandler<List<IMessage>> handler = MessageEvent;
            if (handler != null)
            {
                handler(this, messages);
            }
        }

        /// <summary>
        /// 替身宿主不处理调试消息
        /// </summary>
        protected virtual void OnDebugEvent(DebugMessage message)
        {
        }

        protected virtual void OnResultEvent(ResultMessage result)
        {
            EventHandler<ResultMessage> handler = ResultEvent;
            if (handler != null)
            {
                handler(this, result);
            }
        }
    }

    public abstract class DefaultStrategyManager
    {
        public abstract string Save(StrategyInfo strategy);
        public abstract void Update(StrategyInfo strategy);
        public abstract void Delete(string strategyId);
        public abstract StrategyInfo GetStrategy(string strategyId);
        public abstract IEnumerable<StrategyInfo> GetStrategies();
    }
}
