/*
 * Exposes a backtesting trade handler to Python strategy code through pythonnet. SetTradeHandler
 * must run first, because both query and order calls go through the stored handler and would hit a
 * null reference without it. OnAccountQuery reads the handler's portfolio and builds nested Python
 * dictionaries from it. OnSecurityEntrust goes the other way: it copies fields from a Python-side
 * event into an Order and submits it to the handler.
 */
using System;
using QUABERIX.Engine.BackTesting.Common;

namespace QUABERIX.Engine.BackTesting.IQEngine
{
    public class TradeWrapper
    {
        /// <summary>
        /// Set only by SetTradeHandler, which also wires this wrapper to the handler's two response
        /// events.
        /// </summary>
        private BaseTradeHandler tradeHandler;

        public void SetTradeHandler(BaseTradeHandler tradeHandler)
        {
            // Detaching from the previous handler first means replacing it leaves this wrapper
            // subscribed to one handler only. Passing the same handler twice first removes and
            // then re-adds each subscription, so each event stays attached once.
            if (this.tradeHandler != null)
            {   //remove Event handle
                this.tradeHandler.EntrustResponse -= TradeHandler_EntrustResponse;
                this.tradeHandler.BusinessResponse -= TradeHandler_BusinessResponse;
            }
            this.tradeHandler = tradeHandler;
            // The argument must be non-null: the field is assigned before this line dereferences
            // it, so a null argument would throw here.
            tradeHandler.EntrustResponse += new EventHandler<TradeEventArgs>(TradeHandler_EntrustResponse);
            tradeHandler.BusinessResponse += new EventHandler<TradeEventArgs>(TradeHandler_BusinessResponse);
        }

        void TradeHandler_BusinessResponse(object o, TradeEventArgs s)
        {
        }

        void TradeHandler_EntrustResponse(object o, TradeEventArgs s)
        {
        }

        /// <summary>
        /// Returns a dictionary shaped as account name → {money, frozen_cash, trading_cost,
        /// positions → symbol → fields}. All numbers are stored as Python floats.
        /// </summary>
        public Python.Runtime.PyDict OnAccountQuery(dynamic @event)
        {
            // The Global Interpreter Lock must be held while Python objects are created or
            // changed. It is released when the using block exits, after the return value is
            // produced.
            using (Python.Runtime.Py.GIL())
            {
                var porfolio = this.tradeHandler.GetPortfolio();
                Python.Runtime.PyDict positions_dict = new Python.Runtime.PyDict();
                // Keys are account names, so two accounts with the same name keep only the later
                // one's data.
                foreach (Account i in porfolio.Accounts)
                {
                    // Reading positions_dict[name] afterwards yields the same Python dict object
                    // that is stored here, so the chained index writes below fill it in place.
                    positions_dict[i.AccountName] = new Python.Runtime.PyDict();
                    positions_dict[i.AccountName]["money"] = new Python.Runtime.PyFloat(i.TotalCash);
                    positions_dict[i.AccountName]["frozen_cash"] = new Python.Runtime.PyFloat(i.FrozenCash);
                    positions_dict[i.AccountName]["trading_cost"] = new Python.Runtime.PyFloat(i.TransactionCost);
                    positions_dict[i.AccountName]["positions"] = new Python.Runtime.PyDict();
                    foreach (Position j in i.Positions)
                    {
                        // Each position starts as an empty dict, and a later position with the
                        // same symbol in the same account replaces it. A position that is none of
                        // the three types checked below stays as an empty dict.
                        positions_dict[i.AccountName]["positions"][j.Symbol] = new Python.Runtime.PyDict();
                        // Stock positions report a single amount with today and frozen parts.
                        // Futures split amounts into today/old and buy/sell. Options report
                        // buy/sell amounts with margin and premium.
                        if (j is StockPosition)
                        {
                            StockPosition m = j as StockPosition;
                            positions_dict[i.AccountName]["positions"][j.Symbol]["total_amount"] = new Python.Runtime.PyFloat(m.Amount);
                            positions_dict[i.AccountName]["positions"][j.Symbol]["avg_price"] = new Python.Runtime.PyFloat(m.AvgPrice);
                            positions_dict[i.AccountName]["positions"][j.Symbol]["today_amount"] = new Python.Runtime.PyFloat(m.TodayAmount);
                            positions_dict[i.AccountName]["positions"][j.Symbol]["frozen_amount"] = new Python.Runtime.PyFloat(m.FrozenAmount);
                            positions_dict[i.AccountName]["positions"][j.Symbol]["trading_cost"] = new Python.Runtime.PyFloat(m.TransactionCost);
                        }
                        else if (j is FuturePosition)
                        {
                            FuturePosition m = j as FuturePosition;
                            positions_dict[i.AccountName]["positions"][j.Symbol]["today_buy_amount"] = new Python.Runtime.PyFloat(m.TodayBuyAmount);
                            positions_dict[i.AccountName]["positions"][j.Symbol]["today_sell_amount"] = new Python.Runtime.PyFloat(m.TodaySellAmount);
                            positions_dict[i.AccountName]["positions"][j.Symbol]["old_buy_amount"] = new Python.Runtime.PyFloat(m.OldBuyAmount);
                            positions_dict[i.AccountName]["positions"][j.Symbol]["old_sell_amount"] = new Python.Runtime.PyFloat(m.OldSellAmount);
                            positions_dict[i.AccountName]["positions"][j.Symbol]["buy_transaction_cost"] = new Python.Runtime.PyFloat(m.BuyTransactionCost);
                            positions_dict[i.AccountName]["positions"][j.Symbol]["sell_transaction_cost"] = new Python.Runtime.PyFloat(m.sellTransactionCost);
                            positions_dict[i.AccountName]["positions"][j.Symbol]["buy_realized_pnl"] = new Python.Runtime.PyFloat(m.BuyRealizedPnl);
                            positions_dict[i.AccountName]["positions"][j.Symbol]["sell_realized_pnl"] = new Python.Runtime.PyFloat(m.SellRealizedPnl);
                            positions_dict[i.AccountName]["positions"][j.Symbol]["buy_avg_price"] = new Python.Runtime.PyFloat(m.BuyAvgPrice);
                            positions_dict[i.AccountName]["positions"][j.Symbol]["sell_avg_price"] = new Python.Runtime.PyFloat(m.SellAvgPrice);
                            positions_dict[i.AccountName]["positions"][j.Symbol]["hold_margin"] = new Python.Runtime.PyFloat(m.HoldMargin);
                            positions_dict[i.AccountName]["positions"][j.Symbol]["buy_frozen_amount"] = new Python.Runtime.PyFloat(m.BuyFrozeAmount);
                            positions_dict[i.AccountName]["positions"][j.Symbol]["sell_frozen_amount"] = new Python.Runtime.PyFloat(m.SellFrozeAmount);
                            // The position type is sent as a float too, so a value of 1 reaches
                            // Python as 1.0.
                            positions_dict[i.AccountName]["positions"][j.Symbol]["position_type"] = new Python.Runtime.PyFloat(m.PositionType);
                            positions_dict[i.AccountName]["positions"][j.Symbol]["last_price"] = new Python.Runtime.PyFloat(m.LastPrice);
                        }
                        else if (j is OptionPosition)
                        {
                            OptionPosition m = j as OptionPosition;

                            positions_dict[i.AccountName]["positions"][j.Symbol]["buy_amount"] = new Python.Runtime.PyFloat(m.BuyAmount);
                            positions_dict[i.AccountName]["positions"][j.Symbol]["sell_amount"] = new Python.Runtime.PyFloat(m.SellAmount);
                            positions_dict[i.AccountName]["positions"][j.Symbol]["hold_margin"] = new Python.Runtime.PyFloat(m.HoldMargin);
                            positions_dict[i.AccountName]["positions"][j.Symbol]["hold_premium"] = new Python.Runtime.PyFloat(m.HoldPremium);
                            positions_dict[i.AccountName]["positions"][j.Symbol]["buy_frozen_amount"] = new Python.Runtime.PyFloat(m.BuyFrozeAmount);
                            positions_dict[i.AccountName]["positions"][j.Symbol]["sell_frozen_amount"] = new Python.Runtime.PyFloat(m.SellFrozeAmount);
                            positions_dict[i.AccountName]["positions"][j.Symbol]["buy_transaction_cost"] = new Python.Runtime.PyFloat(m.BuyTransactionCost);
                            positions_dict[i.AccountName]["positions"][j.Symbol]["sell_transaction_cost"] = new Python.Runtime.PyFloat(m.SellTransactionCost);
                            positions_dict[i.AccountName]["positions"][j.Symbol]["buy_realized_pnl"] = new Python.Runtime.PyFloat(m.BuyRealizedPnl);
                            positions_dict[i.AccountName]["positions"][j.Symbol]["sell_realized_pnl"] = new Python.Runtime.PyFloat(m.SellRealizedPnl);
                            positions_dict[i.AccountName]["positions"][j.Symbol]["buy_avg_price"] = new Python.Runtime.PyFloat(m.BuyAvgPrice);
                            positions_dict[i.AccountName]["positions"][j.Symbol]["sell_avg_price"] = new Python.Runtime.PyFloat(m.SellAvgPrice);
                            positions_dict[i.AccountName]["positions"][j.Symbol]["position_type"] = new Python.Runtime.PyFloat(m.PositionType);
                            positions_dict[i.AccountName]["positions"][j.Symbol]["last_price"] = new Python.Runtime.PyFloat(m.LastPrice);
                        }
                    }
                }
                // Returning inside the using block still releases the GIL on exit, while the
                // dictionary stays valid for the caller.
                return positions_dict;
            }
        }

        /// <summary>
        /// Fields are read through dynamic binding at run time, so an event whose data lacks any of
        /// these exact member names throws when that line runs, before the order is submitted.
        /// </summary>
        public void OnSecurityEntrust(dynamic @event)
        {
            Order order = new Order();
            // Member names are read exactly as written: most are PascalCase, but total_amount,
            // trading_cost and avg_price use snake_case.
            order.OrderId = @event.data.OrderID;
            order.EntrustNo = @event.data.EntrustNo;
            // The entrust date and time go into CalendarDt and TradingDt respectively.
            order.CalendarDt = @event.data.EntrustDate;
            order.TradingDt = @event.data.EntrustTime;
            order.Amount = @event.data.total_amount;
            // The order's Asset field carries the account identifier from the event.
            order.Asset = @event.data.AccountID;
            order.EntrustDirection = @event.data.EntrustDirection;
            order.FuturesDirection = @event.data.FuturesDirection;
            order.Message = @event.data.EntrustDetail;
            order.FilledAmount = @event.data.BusinessAmount;
            order.Status = @event.data.EntrustStatus;
            // FrozenPrice is taken from the event's business price field.
            order.FrozenPrice = @event.data.BusinessPrice;
            order.Type = @event.data.Type;
            order.TransactionCost = @event.data.trading_cost;
            order.AvgPrice = @event.data.avg_price;
            order.HedgeType = @event.data.HedgeType;
            order.OrderProperty = @event.data.OrderProperty;

            // The order is handed over only after every field is copied. Any response from the
            // handler arrives through the events subscribed in SetTradeHandler, not through a
            // return value.
            this.tradeHandler.SubmitOrder(order);
        }
    }
}
