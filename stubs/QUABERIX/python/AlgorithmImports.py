# -*- coding: utf-8 -*-
# 回测宿主 Python 引擎模块 AlgorithmImports 的替身（stubs/QUABERIX/python）：
# Algorithm.create(ctx) 把 .NET 端的 IQEContext 包成策略看到的 context（.instance），
# context 记账（现金、持仓、成交），并把 log / daily_statistic / system_exit 字典推回 IQEContext.PushMessage
import datetime

DATETIME_FORMAT = "%Y-%m-%d %H:%M:%S"
MESSAGE_TIME_FORMAT = "%Y-%m-%d %H:%M:%S.%f"
DATE_FORMAT = "%Y-%m-%d"
COMMISSION_RATE = 0.0003
TAX_RATE = 0.001


class Logger(object):
    """策略里的 logger：每行推回一条 user_log"""

    def __init__(self, context):
        self.context = context

    def info(self, msg):
        self.context.log("INFO", msg, "user_log")


class Context(object):
    def __init__(self, host):
        self.host = host
        self.logger = Logger(self)

    def reset(self, cash, now):
        self.cash = self.start_cash = self.last_value = float(cash)
        self.now = now
        self.positions = {}
        self.trades = []

    def push(self, type, data, dt=None):
        dt = dt or self.now
        self.host.PushMessage([{"type": type, "datetime": dt.strftime(MESSAGE_TIME_FORMAT), "state": "ok", "data": data}])

    def log(self, level, msg, type="log"):
        self.push(type, {"level": level, "msg": str(msg)})

    def order(self, symbol, amount, price):
        """按 price 成交 amount 股（负数为卖出），佣金按成交额、卖出另收印花税"""
        value = abs(amount) * price
        commission = value * COMMISSION_RATE
        tax = value * TAX_RATE if amount < 0 else 0.0
        position = self.positions.setdefault(symbol, {"amount": 0, "avg_price": 0.0})
        if amount > 0:
            position["avg_price"] = (position["amount"] * position["avg_price"] + value) / (position["amount"] + amount)
        position["amount"] += amount
        position["last_price"] = price
        self.cash -= amount * price + commission + tax
        self.trades.append({"order_id": str(len(self.trades) + 1), "symbol": symbol, "last_amount": abs(amount),
                            "last_price": price, "commission": commission, "tax": tax,
                            "transaction_cost": commission + tax,
                            "entrust_direction": "buy" if amount > 0 else "sell",
                            "datetime": self.now.strftime(DATETIME_FORMAT)})

    def daily_statistic(self):
        """当日收盘统计：总资产 = 现金 + 持仓按最新成交价计的市值"""
        date = self.now.strftime(DATE_FORMAT)
        positions = [{"symbol": s, "amount": p["amount"], "avg_price": p["avg_price"], "last_price": p["last_price"],
                      "market_value": p["amount"] * p["last_price"], "date": date}
                     for s, p in self.positions.items() if p["amount"] != 0]
        total = self.cash + sum(p["market_value"] for p in positions)
        summary = {"date": date, "cash": self.cash, "total_value": total, "daily_pnl": total - self.last_value,
                   "total_returns": total / self.start_cash - 1}
        trades = [t for t in self.trades if t["datetime"].startswith(date)]
        self.push("daily_statistic", {"summary": summary, "STOCK_positions": positions, "trades": trades})
        self.last_value = total
        return summary


class Algorithm(object):
    def __init__(self, host):
        self.instance = Context(host)

    @staticmethod
    def create(host):
        return Algorithm(host)
