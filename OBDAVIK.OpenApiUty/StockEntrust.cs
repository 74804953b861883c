/*
 * Holds one order record as settable properties whose snake_case names match JSON keys, so
 * Newtonsoft.Json can fill it without mapping attributes.
 */
using Newtonsoft.Json;
namespace OBDAVIK.OpenApiUty
{
	public class StockEntrust
	{
		public int entrust_no { get; set; }

		public string exchange_type { get; set; }

		public string stock_account { get; set; }

		public string stock_code { get; set; }

		public string entrust_bs { get; set; }

		public decimal entrust_price { get; set; }

		/// <summary>
		/// Quantities stay as text while entrust_price is a decimal, so any arithmetic between them
		/// needs a parse first.
		/// </summary>
		public string entrust_amount { get; set; }

		public string business_amount { get; set; }

		public int report_no { get; set; }

		public int report_time { get; set; }

		public string entrust_type { get; set; }

		public string entrust_status { get; set; }

		public int entrust_time { get; set; }

		public int entrust_date { get; set; }

		public string entrust_prop { get; set; }

		public string stock_name { get; set; }

		public string withdraw_flag { get; set; }

		public string position_str { get; set; }
	}
}
