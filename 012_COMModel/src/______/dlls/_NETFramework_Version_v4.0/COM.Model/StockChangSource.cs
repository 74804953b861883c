namespace COM.Model
{
	public enum StockChangSource
	{
		QUOTATION,
		ANALYSE
	}
}
