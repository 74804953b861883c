namespace Eirt.Trade.HangT2
{
    /// <summary>
    /// 挂牌委托的 T2 调用
    /// </summary>
    public class T2Func
    {
        /// <summary>
        /// 提交挂牌委托（经现货委托功能发送）
        /// </summary>
        /// <param name="tradeAccount">交易账号</param>
        /// <param name="code">商品代码</param>
        /// <param name="amount">数量</param>
        /// <param name="price">价格</param>
        /// <param name="entrustBS">委托方向：页面的 0 买、1 卖，换成 T2 的 1 买、2 卖</param>
        /// <param name="entrustProp">委托属性</param>
        /// <param name="entrustWay">委托方式（是否显示名称）</param>
        /// <param name="remark">备注，后台不收</param>
        /// <param name="batchNo">批号，后台不收</param>
        /// <param name="result">后台返回的信息</param>
        /// <param name="entrustNo">委托编号，后台只在返回信息中给出，这里为 0</param>
        public static bool SubmitHangEntrust(string tradeAccount, string code, int amount, decimal price, string entrustBS,
            string entrustProp, string entrustWay, string remark, string batchNo, out string result, out int entrustNo)
        {
            entrustNo = 0;
            if (entrustBS == "0")
            {
                entrustBS = COM.T2.IntDef.INT_ENTRUST_DIRECTION_BUY;
            }
            else if (entrustBS == "1")
            {
                entrustBS = COM.T2.IntDef.INT_ENTRUST_DIRECTION_SELL;
            }
            return Galriro.SpotSale.T2.T2Func.SubmitEntrust(tradeAccount, code, amount, price, entrustProp, entrustWay, entrustBS, out result);
        }
    }
}
