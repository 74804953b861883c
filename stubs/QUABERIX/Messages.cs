// 回测宿主 QUABERIX 的替身（stubs/QUABERIX）：策略引擎发给宿主的消息
using System;
using System.Collections.Generic;

namespace QUABERIX.Engine.BackTesting
{
    public interface IMessage
    {
        DateTime Time { get; set; }
    }

    public class LogMessage : IMessage
    {
        public LogMessage()
        {
        }

        public LogMessage(DateTime time, string message)
        {
            Time = time;
            Message = message;
        }

        public DateTime Time { get; set; }
        public string Message { get; set; }
    }

    /// <summary>
    /// 某一日（或整个回测）的统计
    /// </summary>
    public class DetailMessage : IMessage
    {
        public DateTime Time { get; set; }
        public StrategyDetailInfo Detail { get; set; }
    }

    /// <summary>
    /// 回测结束时的结果：每日统计和用时
    /// </summary>
    public class ResultMessage : IMessage
    {
        public DateTime Time { get; set; }
        public StrategyInfo StrategyInfo { get; set; }
        public List<StrategyDetailInfo> Details { get; set; }
        public double CostTime { get; set; }
    }

    public class ProfilerMessage : IMessage
    {
        public ProfilerMessage(DateTime time, string card)
        {
            Time = time;
        }

        public DateTime Time { get; set; }
    }

    public enum DebugStatus
    {
        Idle,
        Error
    }

    public class DebugMessage : IMessage
    {
        public DebugMessage(DebugStatus status, string filePath)
        {
            Status = status;
        }

        public DateTime Time { get; set; }
        public DebugStatus Status { get; set; }
    }
}
