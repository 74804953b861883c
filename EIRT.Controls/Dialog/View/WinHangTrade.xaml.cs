using System;
using System.Data;
using System.Linq;
using System.Windows;
using COM.Model;
using COM.T2;
using Galriro.SpotSale.T2;
using HSUCF.Communication;
using HSUCF.WPF.Controls;

namespace EIRT.Controls.Dialog.View
{
    /// <summary>
    /// 摘牌：显示所选档位的他方挂牌委托，输入数量后经 T2 按挂牌价格提交摘牌委托，弹出结果
    /// </summary>
    public partial class WinHangTrade : Window
    {
        private readonly Stock stock;
        private readonly int function;
        private readonly int entrustIndex;
        private readonly string entrustBs;
        private decimal price;
        private string account;

        /// <param name="stock">商品</param>
        /// <param name="function">摘牌功能号：T2FuncCons.FunCancelWithhold 摘买方挂牌（卖出，PgDelistBuy 显示买盘）、FunCancelOffset 摘卖方挂牌（买入，PgDelistSell 显示卖盘）</param>
        /// <param name="pickFlag">摘所选档位（否则摘最优一档）</param>
        /// <param name="entrustIndex">档位序号</param>
        /// <param name="fixAmount">数量不可修改</param>
        /// <param name="amount">摘牌数量</param>
        public WinHangTrade(Stock stock, int function, bool pickFlag, int entrustIndex, bool fixAmount, int amount)
        {
            InitializeComponent();
            this.stock = stock;
            this.function = function;
            this.entrustIndex = pickFlag ? entrustIndex : 0;
            this.entrustBs = function == T2FuncCons.FunCancelWithhold ? IntDef.INT_ENTRUST_DIRECTION_SELL : IntDef.INT_ENTRUST_DIRECTION_BUY;
            this.txtCode.Text = stock.ProdCode;
            this.txtName.Text = stock.ProdName;
            this.numAmount.Value = amount;
            this.numAmount.IsReadOnly = fixAmount;
            T2Func.GetGoodsAccount(stock.ProdCode, OnReceivedAccount);
            T2Func.QueryHangList(stock.ProdCode, OnReceivedHang);
        }

        private void OnReceivedAccount(IT2ESBMessage msg, DataTable dt)
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                this.account = dt != null && dt.Columns.Contains("stock_account") && dt.Rows.Count > 0 ? dt.Rows[0]["stock_account"].ToString() : null;
                this.txtAccount.Text = this.account;
                this.btnOk.IsEnabled = this.account != null && this.price > 0;
            }));
        }

        /// <summary>
        /// 对方向的挂单按价格分档（卖挂单价低者优先，买挂单价高者优先，后台已排好），取所选档位的价格与数量
        /// </summary>
        private void OnReceivedHang(IT2ESBMessage msg, DataTable dt)
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                IGrouping<decimal, DataRow> level = dt == null || !dt.Columns.Contains("entrust_price") ? null
                    : dt.Rows.Cast<DataRow>().Where(r => r["entrust_bs"].ToString() != this.entrustBs)
                        .GroupBy(r => Convert.ToDecimal(r["entrust_price"]) / 100).Skip(this.entrustIndex).FirstOrDefault();
                this.price = level == null ? 0 : level.Key;
                this.txtPrice.Text = level == null ? "--" : this.price.ToString();
                this.txtListed.Text = level == null ? "0" : level.Sum(r => Convert.ToDecimal(r["entrust_amount"])).ToString();
                this.btnOk.IsEnabled = this.account != null && this.price > 0;
            }));
        }

        private void OnClick_Ok(object sender, RoutedEventArgs e)
        {
            string result;
            bool ok = T2Func.SubmitEntrust(this.function, this.account, this.stock.ProdCode, this.numAmount.Value.GetValueOrDefault(), this.price,
                T2FuncCons.gwtPriceType.LimitPrice, T2FuncCons.HangType, this.entrustBs, out result);
            HsMessageBox.Show(this, result, EirtConfig.MsgInfo);
            if (ok)
            {
                this.DialogResult = true;
            }
        }
    }
}
