// 回测宿主 QUABERIX 的替身（stubs/QUABERIX）：策略存储，保存在程序目录下的 strategies.xml
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace QUABERIX.Engine.BackTesting
{
    public class BacktestRecord
    {
        public StrategyInfo StrategyInfo { get; set; }
    }

    public class BacktestPersistService
    {
        public static readonly BacktestPersistService Instance = new BacktestPersistService();

        private readonly string _file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "strategies.xml");
        private readonly XmlSerializer _serializer = new XmlSerializer(typeof(List<BacktestRecord>));

        public List<BacktestRecord> GetStrategies()
        {
            if (!File.Exists(_file))
            {
                return new List<BacktestRecord>();
            }
            using (FileStream stream = File.OpenRead(_file))
            {
                return (List<BacktestRecord>)_serializer.Deserialize(stream);
            }
        }

        public BacktestRecord GetStrategy(string strategyId)
        {
            return GetStrategies().FirstOrDefault(o => o.StrategyInfo.StrategyId == strategyId);
        }

        public void AddStrategy(StrategyInfo strategy)
        {
            List<BacktestRecord> records = GetStrategies();
            records.Add(new BacktestRecord { StrategyInfo = strategy });
            Write(records);
        }

        public void UpdateStrategy(StrategyInfo strategy)
        {
            List<BacktestRecord> records = GetStrategies();
            foreach (BacktestRecord record in records.Where(o => o.StrategyInfo.StrategyId == strategy.StrategyId))
            {
                record.StrategyInfo = strategy;
            }
            Write(records);
        }

        public void DeleteStrategy(string strategyId)
        {
            List<BacktestRecord> records = GetStrategies();
            records.RemoveAll(o => o.StrategyInfo.StrategyId == strategyId);
            Write(records);
        }

        private void Write(List<BacktestRecord> records)
        {
            using (FileStream stream = File.Create(_file))
            {
                _serializer.Serialize(stream, records);
            }
        }
    }
}
