using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using Alnonex.Framework.H5Common;
using Alnonex.Framework.H5Service;
using EIRT.Controls.Converter;
using HSUCF.WPF.Controls;

namespace EIRT.Controls.ContrlOperate
{
    /// <summary>
    /// 交易页面的操作
    /// </summary>
    public static class TradeOperate
    {
        private static Popup wizard;
        private static ListBox wizardList;
        private static List<SpotSecu> wizardSecus;
        private static HsTextBox wizardBox;
        private static Action wizardAction;
        private static int wizardMarketNo;
        private static readonly KeyboardFocusChangedEventHandler closeOnLostFocus = (s, e) => Close();

        /// <summary>
        /// 键盘精灵：代码框按键后按框中的内容查找股票，在代码框下列出（上下键选择并带入代码框，Esc 关闭），
        /// 单击选中的股票设为当前行情股票并调用 action
        /// </summary>
        /// <param name="txt">代码框</param>
        /// <param name="key">按下的键</param>
        /// <param name="action">选中股票后调用</param>
        /// <param name="code">按键前框中的代码</param>
        /// <param name="marketNo">只查该市场编号的股票，0 为全部市场</param>
        public static void ShowKeyboardWizard(HsTextBox txt, Key key, Action action, string code, int marketNo = 0)
        {
            bool isOpen = wizard != null && wizard.IsOpen && wizardBox == txt;
            if (isOpen && (key == Key.Down || key == Key.Up))
            {
                int index = wizardList.SelectedIndex + (key == Key.Down ? 1 : -1);
                if (index >= 0 && index < wizardSecus.Count)
                {
                    wizardList.SelectedIndex = index;
                    txt.Text = wizardSecus[index].SecuCode;
                    txt.CaretIndex = txt.Text.Length;
                }
                return;
            }
            if (key == Key.Escape)
            {
                Close();
                return;
            }
            if (wizardBox != txt)
            {
                txt.LostKeyboardFocus -= closeOnLostFocus;
                txt.LostKeyboardFocus += closeOnLostFocus;
            }
            wizardBox = txt;
            wizardAction = action;
            wizardMarketNo = marketNo;
            // 按键由代码框处理之后，按框中的新内容查找
            txt.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (txt.Text != code)
                {
                    Lookup(txt);
                }
            }), DispatcherPriority.Input);
        }

        private static void Lookup(HsTextBox txt)
        {
            List<string> mics = H5CommonData.MicMarketNoDic.Where(a => wizardMarketNo == 0 || a.Value == wizardMarketNo).Select(a => a.Key).ToList();
            List<SpotSecu> lst = string.IsNullOrEmpty(txt.Text) ? new List<SpotSecu>() : H5ServiceCaller.GetKeybordWizard(txt.Text, 10, mics);
            if (lst.Count == 0)
            {
                Close();
                return;
            }
            if (wizard == null)
            {
                wizardList = new ListBox() { MinWidth = 160, MaxHeight = 240, Focusable = false };
                // 按下鼠标即选中（不让列表取得焦点，代码框失去焦点会关闭列表）
                wizardList.PreviewMouseLeftButtonDown += (s, e) =>
                {
                    ListBoxItem item = ItemsControl.ContainerFromElement(wizardList, (DependencyObject)e.OriginalSource) as ListBoxItem;
                    if (item != null)
                    {
                        e.Handled = true;
                        Choose(wizardSecus[wizardList.ItemContainerGenerator.IndexFromContainer(item)]);
                    }
                };
                wizard = new Popup() { Child = wizardList, Placement = PlacementMode.Bottom, StaysOpen = false };
            }
            wizardSecus = lst;
            wizardList.ItemsSource = lst.Select(a => a.SecuCode + " " + a.ProdName).ToList();
            wizard.PlacementTarget = txt;
            wizard.IsOpen = true;
        }

        private static void Close()
        {
            if (wizard != null)
            {
                wizard.IsOpen = false;
            }
        }

        private static void Choose(SpotSecu secu)
        {
            Close();
            COM.Model.Stock stock = MarketHelper.GetStock(secu.SecuCode);
            if (stock == null)
            {
                return;
            }
            DB.Database.Database.QuoteStock = stock;
            wizardBox.Text = stock.ProdCode;
            if (wizardAction != null)
            {
                wizardAction();
            }
        }
    }
}
