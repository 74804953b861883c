// 示例：以调用方的身份使用 OBDAVIK.OpenApiUty（StockHelper 与 QUOTEApi），服务器为 stubs/OpenApiServer 替身。
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Linq;
using OBDAVIK.OpenApiUty;
using OBDAVIK.OpenApiUty.Client;
using OBDAVIK.OpenApiUty.Configuration;
using OBDAVIK.OpenApiUty.Http;
using OBDAVIK.OpenApiUty.Type;

namespace OpenApi
{
    internal static class Program
    {
        private static void Main()
        {
            var settings = ConfigurationManager.AppSettings;
            var quote = new QUOTEApi(new RequestFactory(), new ClientConfiguration(settings["QuoteDomain"], settings["QuoteClientId"],
                settings["QuoteClientSecret"], GrantType.ClientCredentials, settings["Scope"], settings["RedirectUri"]));
            string token = quote.GetToken(new NameValueCollection { { "scope", settings["Scope"] } });
            Console.WriteLine("令牌(client_credentials): {0}… 有效至 {1:HH:mm:ss}", token.Substring(0, 8), quote.ExpiresAt);

            StockReal real = StockHelper.GetStockReal("600570");
            Console.WriteLine("行情: {0} 最新 {1} 涨跌幅 {2}% 涨停 {3} 跌停 {4}", real.prod_name, real.last_px, real.px_change_rate, real.up_px, real.down_px);
            foreach (StockPosition pos in StockHelper.GetStockPosition("600570"))
                Console.WriteLine("持仓: {0} {1} 可用 {2} 成本 {3} 浮动盈亏 {4}", pos.stock_code, pos.stock_name, pos.enable_amount, pos.cost_price, pos.income_balance);
            Console.WriteLine("42.00 元最大可买: {0} 股", StockHelper.GetAlmostBuy("600570", 42.00m));

            int no = StockHelper.Entrust(EntrustType.Buy, "600570", 42.00m, 100);
            Console.WriteLine("委托买入 100 股 @42.00, 委托号 {0}; 可撤委托: {1}", no,
                string.Join(" ", StockHelper.EntrustQuery("600570").Select(e => e.entrust_no + "/" + e.entrust_status)));
            Console.WriteLine("撤单: {0}; 委托状态: {1}", StockHelper.WithdrawEnter(no),
                string.Join(" ", StockHelper.AllEntrustQuery("600570").Select(e => e.entrust_no + "/" + e.entrust_status)));
            int filled = StockHelper.Entrust(EntrustType.Buy, "600570", 42.60m, 200);
            foreach (StockBusines deal in StockHelper.BusinessQuery())
                Console.WriteLine("成交: 委托号 {0} {1} {2} 股 @{3} 金额 {4}", deal.entrust_no, deal.stock_name, deal.business_amount, deal.business_price, deal.business_balance);
            Console.WriteLine("超出涨停价的委托: {0}", StockHelper.Entrust(EntrustType.Buy, "600570", 99m, 100));

            BalanceFastInfo balance = StockHelper.BalanceFastQuery();
            Console.WriteLine("资金: 余额 {0} 可用 {1} 市值 {2} 总资产 {3}", balance.current_balance, balance.enable_balance, balance.market_value, balance.asset_balance);
            foreach (CompanyNewsInfo news in StockHelper.GetCompanyNewsInfo("600570"))
                Console.WriteLine("资讯: {0} {1} ({2})", news.date, news.title, news.media);

            string refreshed = quote.GetCurrentToken(null, true);
            Console.WriteLine("刷新令牌后: {0}… (与原令牌不同: {1})", refreshed.Substring(0, 8), refreshed != token);
        }
    }
}
