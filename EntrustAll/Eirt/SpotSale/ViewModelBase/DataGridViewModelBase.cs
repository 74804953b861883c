using System.Data;
using COM.T2;
using HSUCF.Communication;

namespace Eirt.SpotSale.ViewModelBase
{
    /// <summary>
    /// 查询表格的视图模型：按页（每次 T2Data.OnceQueryAmount 条）向 T2 查询，取更多时接在已有结果后
    /// </summary>
    public abstract class DataGridViewModelBase : HSUCF.WPF.Core.ViewModelBase
    {
        protected int index = 0;
        protected bool isLast = true;
        protected bool isMoreGetting = false;

        /// <summary>
        /// 查询结果
        /// </summary>
        public DataTable LstData
        {
            get { return GetValue(() => LstData); }
            set { SetValue(() => LstData, value); }
        }

        /// <summary>
        /// 功能号
        /// </summary>
        protected abstract int FuncNo { get; }

        /// <summary>
        /// 从 position 条起查询一页，发送失败返回 false
        /// </summary>
        protected abstract bool QueryPage(int position, OnReceivedDataTableDelegate callback);

        /// <summary>
        /// 该查询是否分页
        /// </summary>
        protected virtual bool CanPage
        {
            get { return true; }
        }

        public virtual bool CanExport()
        {
            return LstData != null && LstData.Rows.Count > 0;
        }

        public bool HasMore()
        {
            return !isLast;
        }

        public bool IsMoreGetting()
        {
            return isMoreGetting;
        }

        /// <summary>
        /// 页面加载时查询
        /// </summary>
        public void LoadPage()
        {
            Query(null);
        }

        public void Refresh()
        {
            Query(null);
        }

        public bool CanGetMore()
        {
            return !isLast && !isMoreGetting;
        }

        /// <summary>
        /// 导出查询结果
        /// </summary>
        public abstract bool Export2Excel(string file, out string result);

        /// <summary>
        /// 从头查询
        /// </summary>
        protected virtual void Query(object obj)
        {
            index = 0;
            isMoreGetting = false;
            if (!QueryPage(0, OnReceived))
            {
                T2Helper.ChangeCMDDateTable(FuncNo, null);
                isLast = true;
                LstData = null;
            }
        }

        /// <summary>
        /// 取下一页
        /// </summary>
        public virtual void GetMore()
        {
            if (isLast || isMoreGetting)
            {
                return;
            }
            isMoreGetting = true;
            index += T2Data.OnceQueryAmount;
            int position = index;
            OnReceivedDataTableDelegate callback = (msg, dt) =>
            {
                // 其间已从头查询的，这一页的应答不再要
                if (position == index)
                {
                    OnReceived(msg, dt);
                }
            };
            if (!QueryPage(index, callback))
            {
                index -= T2Data.OnceQueryAmount;
                isMoreGetting = false;
            }
        }

        private void OnReceived(IT2ESBMessage msg, DataTable dt)
        {
            T2Helper.ChangeCMDDateTable(FuncNo, dt);
            isLast = !CanPage || dt == null || dt.Rows.Count < T2Data.OnceQueryAmount;
            if (index == 0 || LstData == null)
            {
                LstData = dt;
            }
            else if (dt != null)
            {
                DataTable all = LstData.Copy();
                all.Merge(dt);
                LstData = all;
            }
            isMoreGetting = false;
            OnDataChanged();
        }

        /// <summary>
        /// 结果改变后
        /// </summary>
        protected virtual void OnDataChanged()
        {
        }
    }
}
