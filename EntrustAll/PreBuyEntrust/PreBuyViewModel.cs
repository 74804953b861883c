/*
 * Keeps a list of pending buy orders that the user builds from the inherited entry fields and
 * submits later as hang entrusts through T2Func.SubmitHangEntrust. The list is loaded from
 * SpotSaleXmlHelper at construction and again in LoadPage. One entry can be sent on a background
 * task, while "all" or "checked" sends go through SingleTradeCore.SendSingleEntrust with this
 * object as ISendEntrust. For those sends, SubmitAll or SubmitChecked set submitAll and
 * submitCount first, and the GetMsg, SendEntrust and RefreshCurrent overrides read them.
 * SendEntrust marks each entry's IsCheck as it goes, and RefreshCurrent then removes the marked
 * entries.
 */
using COM.Model;
using COM.Model.TradeModel;
using COM.TradeCore;
using COM.XmlOperate;
using EIRT.Controls.BizHelper;
using EntrustAll.ViewModel2;
using Eirt.Trade.HangCtrl;
using Eirt.Trade.HangT2;
using HSUCF.WPF.Controls;
using HSUCF.WPF.Core;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows;

namespace PreBuyEntrust
{
	internal class PreBuyViewModel : SpotHangEntrustViewModel
	{
		public PreBuyViewModel()
		{
			this.submitCount = 0;
			this.submitAll = true;
			this.sendResult = false;
			this.visBusy = Visibility.Collapsed;
			this.enableLocal = true;
			this.cmdSubmitLocal = null;
			this.selectCmd = null;
			this.cancelCmd = null;
			this.submitPreCmd = null;
			GlobalData.RegesitorUpdateVm(this);
			// Loaded here as well as in LoadPage, so the commands find a list before the page
			// loads; assigning the field directly raises no change notification.
			this.lstPreBuy = SpotSaleXmlHelper.GetPreLst(Resources.PreOrderUsage);
		}

		public Visibility VisBusy
		{
			get
			{
				return this.visBusy;
			}
			set
			{
				if (this.visBusy != value)
				{
					this.visBusy = value;
					base.OnPropertyChanged("VisBusy");
				}
			}
		}

		public bool EnableLocal
		{
			get
			{
				return this.enableLocal;
			}
			set
			{
				if (this.enableLocal != value)
				{
					this.enableLocal = value;
					base.OnPropertyChanged("EnableLocal");
				}
			}
		}

		public ObservableCollection<HangPreBuyModel> LstPreBuy
		{
			get
			{
				return this.lstPreBuy;
			}
			set
			{
				if (this.lstPreBuy != value)
				{
					this.lstPreBuy = value;
					base.OnPropertyChanged("LstPreBuy");
				}
			}
		}

		internal void SubmitSingleEntrust(HangPreBuyModel a)
		{
			// The busy indicator is shown before the task starts and hidden at the end of the
			// task, whatever the outcome.
			this.SetBusy(true);
			Task.Factory.StartNew(delegate
			{
				string verifyInfo;
				int entrustNo;
				// Uses the same arguments as SendEntrust: two fixed "0" values, and IsNoName
				// mapped to "1" or "0".
				bool isOk = T2Func.SubmitHangEntrust(a.TradeAccount, a.StockCode, a.OrderAmount, a.OrderPrice, "0", "0", a.IsNoName ? "1" : "0", string.Empty, string.Empty, out verifyInfo, out entrustNo);
				//提交成功才从预设单中删除
				if (isOk)
				{
					// The removal is posted to the dispatcher because this code runs on a task
					// thread, not the UI thread that owns the bound collection.
					Application.Current.Dispatcher.BeginInvoke(new Action(() => this.lstPreBuy.Remove(a)));
				}
				if (TradeSettings.DisplayResult)
				{
					string str;
					if (isOk)
					{
						str = IniOperate.GetDisplaySetting(Resources.TipSection, Resources.IniKey_HangResult_OK, enumBizType.Hang);
					}
					else
					{
						str = IniOperate.GetDisplaySetting(Resources.TipSection, Resources.IniKey_HangResult_False, enumBizType.Hang);
					}
					// Joins the configured success or failure text with the verifyInfo returned by
					// the submit call.
					MsgHelper.ShowMsg(string.Format(Resources.TradePublic_2parameter, str, verifyInfo));
				}
				this.ClearData();
				this.SetBusy(false);
			});
		}

		public override bool CanExport()
		{
			return this.lstPreBuy != null && this.lstPreBuy.Count > 0;
		}

		public override string GetUseFor()
		{
			return Resources.useFor_ExportPreBuyList;
		}

		public override bool Export2Excel(string fileName, out string excelError)
		{
			// Exports the current in-memory list, including entries not yet submitted.
			return ExcelHelper.GetExprotLst(990000, Resources.PreOrderGrid, this.lstPreBuy, fileName, out excelError);
		}

		public override void LoadPage()
		{
			// Uses the property setter so that the replaced collection raises LstPreBuy change
			// notification.
			this.LstPreBuy = SpotSaleXmlHelper.GetPreLst(Resources.PreOrderUsage);
			base.LoadPage();
		}

		public override void SetBusy(bool bShow)
		{
			if (bShow)
			{
				this.VisBusy = Visibility.Visible;
			}
			else
			{
				this.VisBusy = Visibility.Collapsed;
			}
		}

		public override string GetMsg()
		{
			string msgFormat = PriceHelper.LinkString(new string[]
			{
				IniOperate.GetDisplaySetting(Resources.TipSection, Resources.IniKey_PreBuy_Count, enumBizType.Hang),
				IniOperate.GetDisplaySetting(Resources.TipSection, Resources.IniKey_PreBuy_Confirm, enumBizType.Hang)
			});
			// The joined format text gets submitCount as its argument; with three checked entries,
			// SubmitChecked sets the count to 3 before sending.
			return string.Format(msgFormat, this.submitCount);
		}

		public override bool SendEntrust(out string verifyInfo)
		{
			// Starts as true, and any failed entry sets it to false; only the text of the last
			// failure reaches verifyInfo.
			this.sendResult = true;
			string errMsg = string.Empty;
			string entrustInfo;
			if (this.submitAll)
			{
				foreach (HangPreBuyModel current in this.lstPreBuy)
				{
					int entrustNo;
					this.isOK = T2Func.SubmitHangEntrust(current.TradeAccount, current.StockCode, current.OrderAmount, current.OrderPrice, "0", "0", current.IsNoName ? "1" : "0", string.Empty, string.Empty, out entrustInfo, out entrustNo);
					// In "all" mode IsCheck records the outcome, true for sent and false for
					// failed, so RefreshCurrent's RemoveChecked can drop only the successes. For
					// entries A, B, C where B fails, A and C are removed and B stays.
					current.IsCheck = this.isOK;
					if (this.isOK)
					{
						continue;
					}
					errMsg = entrustInfo;
					this.sendResult = false;
				}
			}
			else
			{
				foreach (HangPreBuyModel current in this.lstPreBuy)
				{
					// Unchecked entries are skipped entirely and stay in the list.
					if (!current.IsCheck)
					{
						continue;
					}
					int entrustNo;
					this.isOK = T2Func.SubmitHangEntrust(current.TradeAccount, current.StockCode, current.OrderAmount, current.OrderPrice, "0", "0", current.IsNoName ? "1" : "0", string.Empty, string.Empty, out entrustInfo, out entrustNo);
					if (this.isOK)
					{
						continue;
					}
					// A failed entry is unchecked so that it survives RemoveChecked and can be
					// retried.
					current.IsCheck = false;
					errMsg = entrustInfo;
					this.sendResult = false;
				}
			}
			verifyInfo = errMsg;
			return this.sendResult;
		}

		public override void RefreshCurrent()
		{
			// The list is cleared only when every entry of an "all" send succeeded; otherwise only
			// the entries still checked are removed.
			if (this.submitAll && this.sendResult)
			{
				Application.Current.Dispatcher.BeginInvoke(new Action(this.ClearPreBuyList), new object[0]);
			}
			else
			{
				Application.Current.Dispatcher.BeginInvoke(new Action(this.RemoveChecked), new object[0]);
			}
		}

		public override void Refresh()
		{
			this.SubHQ(false);
			if (base.SelectAccount != null)
			{
				// The balance is fetched only when an account is selected, because the call
				// dereferences SelectAccount.
				this.GetBalance(base.StockCode, base.SelectAccount.TradeAccount, "0");
			}
		}

		public override bool CanGetMore()
		{
			return false;
		}

		/// <summary>
		/// Each command is created on the first get, since the constructor leaves them null.
		/// </summary>
		public RelayCommand CmdSubmitLocal
		{
			get
			{
				if (this.cmdSubmitLocal == null)
				{
					this.cmdSubmitLocal = new RelayCommand(new Action(this.SubmitLocal));
				}
				return this.cmdSubmitLocal;
			}
		}

		public UserCommand SelectCmd
		{
			get
			{
				if (this.selectCmd == null)
				{
					this.selectCmd = new UserCommand(new Action<object>(this.SelectItems));
				}
				return this.selectCmd;
			}
		}

		public UserCommand CancelCmd
		{
			get
			{
				if (this.cancelCmd == null)
				{
					this.cancelCmd = new UserCommand(new Action<object>(this.CancelOrder));
				}
				return this.cancelCmd;
			}
		}

		public RelayCommand<object> SubmitPreCmd
		{
			get
			{
				if (this.submitPreCmd == null)
				{
					this.submitPreCmd = new RelayCommand<object>(new Action<object>(this.SubmitPreBuy));
				}
				return this.submitPreCmd;
			}
		}

		private void SubmitLocal()
		{
			// Local adding is disabled while the check and add run, and re-enabled on both the
			// failure and success paths.
			this.EnableLocal = false;
			string text = string.Empty;
			// If validation fails, the message text is filled in; the entry is added only when the
			// check returns true.
			bool flag = CheckInputCore.CheckELRETORInput(this, this, ref text);
			if (!flag)
			{
				HsMessageBox.Show(Application.Current.MainWindow, text, EirtConfig.MsgInfo, MessageBoxButton.OK);
				this.EnableLocal = true;
				return;
			}
			this.AddPreBuy();
			HsMessageBox.Show(Application.Current.MainWindow, IniOperate.GetDisplaySetting(Resources.TipSection, Resources.IniKey_PreBuy_Add, enumBizType.Hang), EirtConfig.MsgInfo, MessageBoxButton.OK);
			this.EnableLocal = true;
			this.ClearData();
		}

		private void AddPreBuy()
		{
			// Reads base.SelectAccount.TradeAccount, so this runs only after CheckELRETORInput has
			// passed in SubmitLocal.
			HangPreBuyModel item = new HangPreBuyModel
			{
				StockCode = base.StockCode,
				StockName = base.StockName,
				OrderAmount = base.Amount,
				OrderPrice = base.Price,
				IsNoName = this.IsNoName,
				TradeAccount = base.SelectAccount.TradeAccount
			};
			this.AddToList(item);
		}

		private void AddToList(HangPreBuyModel a)
		{
			if (this.lstPreBuy == null)
			{
				// Created on demand when nothing was loaded; the assignment bypasses the property,
				// so no change notification is raised.
				this.lstPreBuy = new ObservableCollection<HangPreBuyModel>();
			}
			this.lstPreBuy.Add(a);
		}

		private void SelectItems(object a)
		{
			if (a == null)
			{
				return;
			}
			if (this.lstPreBuy == null || this.lstPreBuy.Count < 1)
			{
				return;
			}
			// The command parameter maps 0 to clear all checks, 1 to check all and 10 to invert;
			// any other value does nothing.
			switch (Convert.ToInt32(a))
			{
			case 0:
				this.UnselectAll();
				break;
			case 1:
				this.SelectAll();
				break;
			case 10:
				this.InvertSelection();
				break;
			}
		}

		private void InvertSelection()
		{
			foreach (HangPreBuyModel current in this.lstPreBuy)
			{
				current.IsCheck = !current.IsCheck;
			}
		}

		private void UnselectAll()
		{
			foreach (HangPreBuyModel current in this.lstPreBuy)
			{
				current.IsCheck = false;
			}
		}

		private void SelectAll()
		{
			foreach (HangPreBuyModel current in this.lstPreBuy)
			{
				current.IsCheck = true;
			}
		}

		/// <summary>
		/// A null parameter removes only the checked entries, and any non-null parameter removes
		/// every entry.
		/// </summary>
		private void CancelOrder(object obj)
		{
			if (this.lstPreBuy == null || this.lstPreBuy.Count < 1)
			{
				return;
			}
			if (obj == null)
			{
				this.RemoveChecked();
				return;
			}
			this.RemoveAll();
		}

		private void RemoveChecked()
		{
			for (int i = 0; i < this.lstPreBuy.Count; i++)
			{
				if (this.lstPreBuy[i].IsCheck)
				{
					this.lstPreBuy.RemoveAt(i);
					// Steps back after RemoveAt so the entry that shifts into slot i is tested
					// too. With two checked entries, the first is removed at 0, the second moves
					// to 0, and i returns to 0.
					i--;
				}
			}
		}

		private void RemoveAll()
		{
			this.lstPreBuy.Clear();
		}

		private void SubmitPreBuy(object a)
		{
			if (this.lstPreBuy == null || this.lstPreBuy.Count < 1)
			{
				return;
			}
			// Any non-null parameter means "submit all"; null submits only checked entries.
			if (a != null)
			{
				this.SubmitAll();
				return;
			}
			this.SubmitChecked();
		}

		private void SubmitAll()
		{
			this.submitAll = true;
			// In "all" mode, every entry counts toward the confirmation text.
			this.submitCount = this.lstPreBuy.Count;
			SingleTradeCore.SendSingleEntrust((ISendEntrust)this);
		}

		internal void SubmitChecked()
		{
			this.submitCount = 0;
			foreach (HangPreBuyModel current in this.lstPreBuy)
			{
				if (current.IsCheck)
				{
					this.submitCount++;
				}
			}
			// With nothing checked, no send starts and submitAll keeps its previous value.
			if (this.submitCount < 1)
			{
				return;
			}
			this.submitAll = false;
			SingleTradeCore.SendSingleEntrust((ISendEntrust)this);
		}

		private void ClearPreBuyList()
		{
			this.lstPreBuy.Clear();
		}

		/// <summary>
		/// The number of entries to send, which fills the confirmation text built by GetMsg.
		/// </summary>
		private int submitCount;

		/// <summary>
		/// Chooses the loop in SendEntrust and the cleanup path in RefreshCurrent.
		/// </summary>
		private bool submitAll;

		/// <summary>
		/// Is true only when every attempted entry of the last SendEntrust call succeeded.
		/// </summary>
		private bool sendResult;

		private Visibility visBusy;

		private bool enableLocal;

		private ObservableCollection<HangPreBuyModel> lstPreBuy;

		private RelayCommand cmdSubmitLocal;

		private UserCommand selectCmd;

		private UserCommand cancelCmd;

		private RelayCommand<object> submitPreCmd;
	}
}
