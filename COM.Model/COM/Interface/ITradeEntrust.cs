using COM.Model;

namespace COM.Interface
{
    /// <summary>
    /// 委托确认、撤单的执行者（TradeHelper.doRevokeEntrust 按委托模式逐笔调用）
    /// </summary>
    public interface ITradeEntrust
    {
        bool DoEntrust(EntrustInfoModel entrustInfo, bool isSingle, out string resultInfo);

        bool DoRevokeEntrust(EntrustInfoModel entrustInfo, bool isSingle);

        void entrustRefresh();

        void revokeRefresh();
    }
}
