/*
 * Stores, lists, updates and deletes strategy records by passing each call to the shared
 * BacktestPersistService instance. Listing keeps only records whose engine is IQEngine.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUABERIX.Engine.BackTesting.IQEngine
{
	public class IQEStrategyManager : DefaultStrategyManager
	{
		public override void Delete(string strategyId)
		{
			BacktestPersistService.Instance.DeleteStrategy(strategyId);
		}

		public override IEnumerable<StrategyInfo> GetStrategies()
		{
			// The engine match is an exact, case-sensitive string comparison, and each persisted
			// record is unwrapped to its StrategyInfo.
			return BacktestPersistService.Instance.GetStrategies()
				.Where(o => o.StrategyInfo.StrategyEngine == "IQEngine")
				.Select(o => o.StrategyInfo);
		}

		public override StrategyInfo GetStrategy(string strategyId)
		{
			// Returns null when the service finds no record.
			return BacktestPersistService.Instance.GetStrategy(strategyId)?.StrategyInfo;
		}

		public override string Save(StrategyInfo strategy)
		{
			// A null or empty id is replaced on the caller's own object, so the returned id and
			// strategy.StrategyId are the same value.
			if (string.IsNullOrEmpty(strategy.StrategyId))
			{
				strategy.StrategyId = Guid.NewGuid().ToString();
			}
			BacktestPersistService.Instance.AddStrategy(strategy);
			return strategy.StrategyId;
		}

		public override void Update(StrategyInfo strategy)
		{
			BacktestPersistService.Instance.UpdateStrategy(strategy);
		}
	}
}
