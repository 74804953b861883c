using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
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
        private static Action wizardAction;
        private static HsTextBox wizardBox;
        private static List<SpotSecu> wizardSecus;

        /// <summary>
        /// 键盘精灵：代码框回车时按输入查找股票，唯一或完全匹配时直接选中，
        /// 多个时在代码框下列出供选择（上下键移动，回车或双击选中，Esc 关闭）。
        /// 选中后设为当前行情股票并调用 action。
        /// </summary>
        /// <param name="txt">代码框</param>
        /// <param name="key">按下的键</param>
        /// <param name="action">选中股票后调用</param>
        /// <param name="code">已输入的代码</param>
        /// <param name="marketNo">只查该市场编号的股票，0 为全部市场</param>
        public static void ShowKeyboardWizard(HsTextBox txt, Key key, Action action, string code, int marketNo = 0)
        {
            bool isOpen = wizard != null && wizard.IsOpen && wizardBox == txt;
            if (isOpen && (key == Key.Down || key == Key.Up))
            {
                int index = wizardList.SelectedIndex + (key == Key.Down ? 1 : -1);
                if (index >= 0 && index < wizardList.Items.Count)
                {
                    wizardList.SelectedIndex = index;
                }
                return;
            }
            if (isOpen && key == Key.Escape)
            {
                wizard.IsOpen = false;
                return;
            }
            if (key != Key.Enter)
            {
                return;
            }
            if (isOpen && wizardList.SelectedIndex >= 0)
            {
                Choose(wizardSecus[wizardList.SelectedIndex]);
                return;
            }
            if (string.IsNullOrEmpty(code))
            {
                return;
            }
            List<string> mics = H5CommonData.MicMarketNoDic.Where(a => marketNo == 0 || a.Value == marketNo).Select(a => a.Key).ToList();
            List<SpotSecu> lst = H5ServiceCaller.GetKeybordWizard(code, 10, mics);
            wizardBox = txt;
            wizardAction = action;
            SpotSecu exact = lst.FirstOrDefault(a => a.SecuCode == code);
            if (exact != null || lst.Count == 1)
            {
                Choose(exact ?? lst[0]);
                return;
            }
            if (lst.Count == 0)
            {
                return;
            }
            if (wizard == null)
            {
                wizardList = new ListBox() { MinWidth = 160, MaxHeight = 240 };
                wizardList.MouseDoubleClick += (s, e) =>
                {
                    if (wizardList.SelectedIndex >= 0)
                    {
                        Choose(wizardSecus[wizardList.SelectedIndex]);
                    }
                };
                wizard = new Popup() { Child = wizardList, Placement = PlacementMode.Bottom, StaysOpen = false };
            }
            wizardSecus = lst;
            wizardList.ItemsSource = lst.Select(a => a.SecuCode + " " + a.ProdName).ToList();
            wizardList.SelectedIndex = 0;
            wizard.PlacementTarget = txt;
            wizard.IsOpen = true;
        }

        private static void Choose(SpotSecu secu)
        {
            if (wizard != null)
            {
                wizard.IsOpen = false;
            }
            var stock = MarketHelper.GetStock(secu.SecuCode);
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
