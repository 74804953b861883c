# -*- coding: utf-8 -*-
# 回测宿主 Python 引擎模块 AlgorithmPythonWrapper 的替身（stubs/QUABERIX/python）：
# init(settings) 载入 settings 里的策略文件，按日期区间逐个工作日调用策略的 init / handle_bar，
# 每日推回 daily_statistic，结束（或出错）时推回 system_exit；stop() 让逐日循环停下，以 System.OperationCanceledException 结束
import datetime

from AlgorithmImports import DATE_FORMAT

SETTINGS_DATE_FORMAT = "%m%d%y%H%M%S"


class QUABERIXAlgorithmWrapper(object):
    def setup(self, mode, context):
        self.context = context
        self.stopped = False

    def init(self, settings):
        general = settings["general"]
        path = general["raw-data-folder"]
        start = datetime.datetime.strptime(general["id"], SETTINGS_DATE_FORMAT)
        end = datetime.datetime.strptime(general["project-id"], SETTINGS_DATE_FORMAT)
        context = self.context
        context.reset(general["cash"]["CNY"], start)
        summary = {"total_returns": 0.0}
        code, exception = 0, ""
        try:
            scope = {"logger": context.logger, "order": context.order}
            with open(path, encoding="utf-8-sig") as f:
                exec(compile(f.read(), path, "exec"), scope)
            context.log("INFO", "回测开始：%s ~ %s" % (start.strftime(DATE_FORMAT), end.strftime(DATE_FORMAT)))
            scope["init"](context)
            day = start
            while day <= end and not self.stopped:
                if day.weekday() < 5:
                    context.now = day
                    if "handle_bar" in scope:
                        scope["handle_bar"](context, day)
                    summary = context.daily_statistic()
                day += datetime.timedelta(days=1)
            if self.stopped:
                exception = "System.OperationCanceledException"
        except Exception as e:
            code, exception = 1, "%s: %s" % (type(e).__name__, e)
        context.push("system_exit", {"code": code, "exception": exception}, datetime.datetime.now())
        return "%s ~ %s 总收益率：%.4f%%" % (start.strftime(DATE_FORMAT), end.strftime(DATE_FORMAT),
                                         summary["total_returns"] * 100)

    def stop(self):
        self.stopped = True

    def log(self, x):
        self.context.log("INFO", x)
