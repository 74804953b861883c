/*
 * Holds backtest risk and return figures read from named Python fields. GetMessage repackages some
 * of them as a StrategyDetailInfo inside a DetailMessage.
 */
using QUABERIX.Core.Python;

namespace QUABERIX.Engine.BackTesting.IQEngine
{
	public class RiskCalculationModel : IMessageProvider
	{
		[PyProperty("annual_return")]
		public double AnnualReturn { get; set; }

		/// <summary>
		/// info_ratio 信息比率
		/// </summary>
		[PyProperty("info_ratio")]
		public double InfoRatio { get; set; }

		[PyProperty("total_return")]
		public double TotalReturn { get; set; }

		[PyProperty("benchmark_volatility")]
		public double BenchmarkVolatility { get; set; }

		[PyProperty("sharp")]
		public double Sharp { get; set; }

		[PyProperty("daily_win_ratio")]
		public double DailyWinRatio { get; set; }

		[PyProperty("max_drawdown")]
		public double MaxDrawdown { get; set; }

		/// <summary>
		/// 超额收益用 Alpha 系数来表示超额收益之大小
		/// </summary>
		[PyProperty("alpha")]
		public double Alpha { get; set; }

		[PyProperty("algorithm_volatility")]
		public double AlgorithmVolatility { get; set; }

		/// <summary>
		/// 风险回报之比用 Beta 系数来度量系统风险，即单个资产或资产组合中所含的系统风险大小 beta
		/// </summary>
		[PyProperty("beat")]
		public double Beta { get; set; }

		[PyProperty("benchmark_annual_return")]
		public double BenchmarkAnnualReturn { get; set; }

		[PyProperty("sortino")]
		public double Sortino { get; set; }

		public IMessage GetMessage()
		{
			// Names change on the way out: AnnualReturn becomes AlgorithmPeriodReturn,
			// BenchmarkAnnualReturn becomes BenchmarkPeriodReturn, Sharp becomes Sharpe,
			// DailyWinRatio becomes WinRate and TotalReturn becomes Returns, while Alpha, Beta,
			// Sortino and MaxDrawdown keep their names.
			return new DetailMessage()
			{
				Detail = new StrategyDetailInfo
				{
					AlgorithmPeriodReturn = AnnualReturn,
					BenchmarkPeriodReturn = BenchmarkAnnualReturn,
					Alpha = Alpha,
					Beta = Beta,
					Sharpe = Sharp,
					Sortino = Sortino,
					MaxDrawdown = MaxDrawdown,
					WinRate = DailyWinRatio,
					Returns = TotalReturn
				}
			};
		}
	}
}
