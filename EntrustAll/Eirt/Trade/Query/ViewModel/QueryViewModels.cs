using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using COM.T2;
using EIRT.Controls.BizHelper;
using Eirt.SpotSale.ViewModelBase;
using Eirt.Trade.Query.Model;
using Galriro.SpotSale.T2;
using HSUCF.Communication;

namespace Eirt.Trade.Query.ViewModel
{
    /// <summary>
    /// 委托页面下方的持仓（分页）与资产查询
    /// </summary>
    public class HangAssetAndHoldViewModel : DataGridViewModelBase
    {
        public static HangAssetAndHoldViewModel GetHoldVm()
        {
            return new HangAssetAndHoldViewModel();
        }

        protected override int FuncNo
        {
            get { return T2FuncCons.QueryHold; }
        }

        protected override bool QueryPage(int position, OnReceivedDataTableDelegate callback)
        {
            return T2Func.QueryHold(string.Empty, callback, position);
        }

        protected override void OnDataChanged()
        {
            LstHold = LstData == null ? null : LstData.Rows.Cast<DataRow>().Select(a => new HoldModel(a)).ToList();
        }

        /// <summary>
        /// 持仓
        /// </summary>
        public List<HoldModel> LstHold
        {
            get { return GetValue(() => LstHold); }
            set { SetValue(() => LstHold, value); }
        }

        /// <summary>
        /// 资产
        /// </summary>
        public DataTable LstAsset
        {
            get { return GetValue(() => LstAsset); }
            set { SetValue(() => LstAsset, value); }
        }

        public Visibility VisHold
        {
            get { return GetValue(() => VisHold); }
            set { SetValue(() => VisHold, value); }
        }

        public Visibility VisAsset
        {
            get { return GetValue(() => VisAsset); }
            set { SetValue(() => VisAsset, value); }
        }

        public void QueryHold()
        {
            Query(null);
        }

        public void RefreshAsset()
        {
            if (!T2Func.QueryFunds(OnAssetReceived))
            {
                T2Helper.ChangeCMDDateTable(T2FuncCons.QueryAsset, null);
                LstAsset = null;
            }
        }

        private void OnAssetReceived(IT2ESBMessage msg, DataTable dt)
        {
            T2Helper.ChangeCMDDateTable(T2FuncCons.QueryAsset, dt);
            LstAsset = dt;
        }

        public override bool Export2Excel(string file, out string result)
        {
            return ExcelHelper.GetExprotLst(T2FuncCons.QueryHold, "HoldDG", LstHold, file, out result);
        }

        public bool ExportAsset2Excel(string file, out string result)
        {
            return ExcelHelper.GetExprotLst(T2FuncCons.QueryAsset, "AssetDG", LstAsset == null ? null : LstAsset.DefaultView, file, out result);
        }

        public string GetUseFor()
        {
            return "持仓查询";
        }

        public string GetUseAssetFor()
        {
            return "资产查询";
        }

        public bool CanExprotAsset()
        {
            return LstAsset != null && LstAsset.Rows.Count > 0;
        }
    }

    /// <summary>
    /// 当日委托（分页）
    /// </summary>
    public class TodayOrderViewModel : DataGridViewModelBase
    {
        public static TodayOrderViewModel GetVm()
        {
            return new TodayOrderViewModel();
        }

        protected override int FuncNo
        {
            get { return T2FuncCons.QueryTodayOrder; }
        }

        protected override bool QueryPage(int position, OnReceivedDataTableDelegate callback)
        {
            return T2Func.QueryTodayOrder(string.Empty, callback, position);
        }

        public Visibility VisOrder
        {
            get { return GetValue(() => VisOrder); }
            set { SetValue(() => VisOrder, value); }
        }

        public override bool Export2Excel(string file, out string result)
        {
            return ExcelHelper.GetExprotLst(T2FuncCons.QueryTodayOrder, "TodayOrder", LstData == null ? null : LstData.DefaultView, file, out result);
        }

        public string GetUseFor()
        {
            return "当日委托";
        }
    }

    /// <summary>
    /// 当日成交（后台一次返回，不分页）
    /// </summary>
    public class TodayDealViewModel : DataGridViewModelBase
    {
        public static TodayDealViewModel GetVm()
        {
            return new TodayDealViewModel();
        }

        protected override int FuncNo
        {
            get { return T2FuncCons.QueryTodayDeal; }
        }

        protected override bool CanPage
        {
            get { return false; }
        }

        protected override bool QueryPage(int position, OnReceivedDataTableDelegate callback)
        {
            return T2Func.QueryTodayDeal(callback);
        }

        public Visibility VisDeal
        {
            get { return GetValue(() => VisDeal); }
            set { SetValue(() => VisDeal, value); }
        }

        public override bool Export2Excel(string file, out string result)
        {
            return ExcelHelper.GetExprotLst(T2FuncCons.QueryTodayDeal, "TodayDeal", LstData == null ? null : LstData.DefaultView, file, out result);
        }

        public string GetUseFor()
        {
            return "当日成交";
        }
    }
}
