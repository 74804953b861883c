/*
 * Holds a list of checkable rows and offers a select command that checks all, clears or inverts
 * the rows, plus a submit command that uses SingleTradeCore's sender-only path. GetMsg,
 * SendEntrust, SetBusy and GetResultStr throw NotImplementedException unless a subclass overrides
 * them. The flag methods make every submit ask for confirmation and show a result, and never clear
 * or refresh.
 */
namespace COM.TradeCore.DatagridCore
{
    using HSUCF.WPF.Core;
    using System;
    using System.Collections.Generic;

    public class DatagridCheckedBase<T> : ViewModelBase, ISendEntrust where T : ModelCheckBase
    {
        private List<T> _lstData;
        private RelayCommand<int> _cmdSelect;
        private RelayCommand<object> _cmdSubmit;

        /// <summary>
        /// Notifies only when a different list is assigned. Changing items inside the current list
        /// raises nothing here.
        /// </summary>
        public List<T> LstData
        {
            get
            {
                return _lstData;
            }
            set
            {
                if (_lstData != value)
                {
                    _lstData = value;
                    base.OnPropertyChanged(StringResources.StringLookup.GetString(444));
                }
            }
        }

        public RelayCommand<int> CmdSelect
        {
            get
            {
                if (_cmdSelect == null)
                {
                    _cmdSelect = new RelayCommand<int>(Select);
                }
                return _cmdSelect;
            }
        }

        public RelayCommand<object> CmdSubmit
        {
            get
            {
                if (_cmdSubmit == null)
                {
                    _cmdSubmit = new RelayCommand<object>(Submit);
                }
                return _cmdSubmit;
            }
        }

        /// <summary>
        /// The parameter picks the action: 0 clears all checks, 1 checks all, and 10 inverts each
        /// row. Any other value, or a null or empty list, does nothing.
        /// </summary>
        private void Select(int o)
        {
            if ((_lstData != null) && (_lstData.Count >= 1))
            {
                switch (o)
                {
                    case 0:
                        SelectCancel();
                        return;

                    case 1:
                        SelectAll();
                        return;

                    case 10:
                        ReverseCheck();
                        return;
                }
            }
        }

        /// <summary>
        /// JudgeSelect repeats Select's null and empty guard, so these helpers also return without
        /// effect on a null or empty list.
        /// </summary>
        private void SelectAll()
        {
            if (JudgeSelect())
            {
                foreach (T item in _lstData)
                {
                    item.IsChecked = true;
                }
            }
        }

        private void ReverseCheck()
        {
            if (JudgeSelect())
            {
                foreach (T item in _lstData)
                {
                    item.IsChecked = !item.IsChecked;
                }
            }
        }

        private void SelectCancel()
        {
            if (JudgeSelect())
            {
                foreach (T item in _lstData)
                {
                    item.IsChecked = false;
                }
            }
        }

        /// <summary>
        /// Ignores the command parameter. No input checks run on this path; it goes straight to
        /// confirmation and sending.
        /// </summary>
        private void Submit(object o)
        {
            SingleTradeCore.SendSingleEntrust(this);
        }

        private bool JudgeSelect()
        {
            if ((_lstData == null) || (_lstData.Count < 1))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// These four throw until overridden. SendSingleEntrust calls GetMsg and SetBusy before its
        /// task starts and SendEntrust inside it.
        /// </summary>
        public virtual string GetMsg()
        {
            throw new NotImplementedException();
        }

        public virtual bool SendEntrust(out string result)
        {
            throw new NotImplementedException();
        }

        public virtual void SetBusy(bool isBusy)
        {
            throw new NotImplementedException();
        }

        public virtual string GetResultStr()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returning true means SingleTradeCore always shows the Yes/No confirmation before sending
        /// from this grid.
        /// </summary>
        public bool IsShowMsg()
        {
            return true;
        }

        public bool IsShowResult()
        {
            return true;
        }

        public bool IsClearData()
        {
            return false;
        }

        public void ClearData()
        {
        }

        public bool IsRefresh()
        {
            return false;
        }

        public void RefreshCurrent()
        {
        }
    }
}
