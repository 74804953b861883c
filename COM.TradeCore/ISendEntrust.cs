using System.Windows;

namespace COM.TradeCore
{
    /// <summary>
    /// A true return from SendEntrust means only that the request was sent. The order's outcome
    /// comes later from IsShowResult and GetResultStr. Each Is method decides whether its paired
    /// call should run.
    /// </summary>
    public interface ISendEntrust
    {
        /// <summary>
        /// 判断是否提示确认框
        /// </summary>
        bool IsShowMsg();

        /// <summary>
        /// 获取提示信息
        /// </summary>
        string GetMsg();

        /// <summary>
        /// 发送委托请求
        /// </summary>
        /// <returns>是否发送成功，注意 只是发送的信息，委托的成败需要通过 IsShowResult GetResultStr 获取 </returns>
        bool SendEntrust(out string result);

        /// <summary>
        /// 设置忙碌状态 
        /// </summary>
        void SetBusy(bool isBusy);

        /// <summary>
        /// 判断是否显示结果
        /// 当发送委托成功后，获取返回值
        /// </summary>
        bool IsShowResult();


        /// <summary>
        /// 获取结果
        /// </summary>
        string GetResultStr();

        /// <summary>
        /// 是否清理输入的相关数据
        /// </summary>
        bool IsClearData();

        /// <summary>
        /// 清理输入的相关数据
        /// </summary>
        void ClearData();

        /// <summary>
        /// 是否刷新当前资产数量
        /// </summary>
        bool IsRefresh();

        /// <summary>
        /// 调用进行当前资产数量刷新
        /// </summary>
        void RefreshCurrent();
    }
}
