/*
 * Contract for locking trading with a message, unlocking it and refreshing.
 */
namespace COM.Model
{
	public interface ITradePartFunc
	{
		void UnLockTrade();

		void Lock(string msg);

		void RefreshCur();
	}
}
