/*
 * Contract for view models that GlobalData registers; GlobalData calls SetIsLatest(false) on each
 * of them when the fund account changes.
 */
using DB.Database;
using Alnonex.Framework.H5Common;

namespace COM.Model
{
    public interface ITradeViewModelSet
    {
        /// <summary>
        /// 当行情开关打开通知前台
        /// </summary>
        /// <param name="statu"></param>
        void SetIsLatest(bool statu);
    }

}
