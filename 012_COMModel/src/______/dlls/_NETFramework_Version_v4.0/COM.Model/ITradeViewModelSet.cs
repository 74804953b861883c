namespace COM.Model
{
	public interface ITradeViewModelSet
	{
		void SetIsLatest(bool isLatest);
	}
}
