/*
 * Holds one quote snapshot in which every property, including prices, volumes and ratios, is a
 * string, so Newtonsoft.Json loads the values as text and any parsing or range checks fall to the
 * code that reads them.
 */
using Newtonsoft.Json;
namespace OBDAVIK.OpenApiUty
{
	public class StockReal
	{
		/// <summary>
		/// A key missing from the JSON leaves its property null rather than an empty string, so
		/// readers should check for null before parsing.
		/// </summary>
		public string data_timestamp { get; set; }

		public string shares_per_hand { get; set; }

		public string prod_name { get; set; }

		public string bid_grp { get; set; }

		public string offer_grp { get; set; }

		public string open_px { get; set; }

		public string high_px { get; set; }

		public string low_px { get; set; }

		/// <summary>
		/// Price fields like this one are not converted to numbers on load, so comparing them as
		/// strings does not order them by value; for example "9.5" sorts after "10.2".
		/// </summary>
		public string last_px { get; set; }

		public string preclose_px { get; set; }

		public string business_balance { get; set; }

		public string business_amount { get; set; }

		public string w52_low_px { get; set; }

		public string w52_high_px { get; set; }

		public string px_change { get; set; }

		public string px_change_rate { get; set; }

		public string amount { get; set; }

		public string entrust_diff { get; set; }

		public string prev_amount { get; set; }

		public string settlement { get; set; }

		public string prev_settlement { get; set; }

		public string market_value { get; set; }

		public string dyn_pb_rate { get; set; }

		public string pe_rate { get; set; }

		public string entrust_rate { get; set; }

		public string turnover_ratio { get; set; }

		public string vol_ratio { get; set; }

		public string amplitude { get; set; }

		public string current_amount { get; set; }

		public string money_type { get; set; }

		public string trade_status { get; set; }

		public string chi_spelling_grp { get; set; }

		public string hq_type_code { get; set; }

		public string ipo_price { get; set; }

		public string issue_date { get; set; }

		public string up_px { get; set; }

		public string down_px { get; set; }

		public string business_amount_in { get; set; }

		public string business_amount_out { get; set; }

		public string eps { get; set; }

		public string bps { get; set; }
	}
}
