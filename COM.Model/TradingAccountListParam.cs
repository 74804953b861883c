/*
 * Carries the session ID and the trade user ID for a trading-account list request.
 */
namespace COM.Model
{
    public class TradingAccountListParam
    {
        public string sessionId { get; set; }

        public string trade_user_id { get; set; }
    }
}
