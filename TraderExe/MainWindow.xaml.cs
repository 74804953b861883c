using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using COM.Interface;
using COM.Model;
using COM.XmlOperate;
using EntrustAll.View;
using Microsoft.Win32;

namespace TraderExe
{
    /// <summary>
    /// 主窗口：以页签承载交易页面
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            tabPages.SelectionChanged += TabPages_SelectionChanged;
            AddPage(SCN_0301_00.SCN_0301_00_PNL_0301._tabBuy._header, new PgEntrustBuy("0"));
            AddPage(SCN_0301_00.SCN_0301_00_PNL_0301._tabSell._header, new PgEntrustSell());
            AddPage(MenuFunction.preBuyEntrust, new PgPreBuy());
            AddPage(MenuFunction.preSellEntrust, new PgPreSell());
            AddPage(XmlGrobal.GB_DelistRightMenuCell["DelistBuy"], new PgDelistBuy());
            AddPage(XmlGrobal.GB_DelistRightMenuCell["DelistSell"], new PgDelistSell());
        }

        private void AddPage(string header, Page page)
        {
            Frame frame = new Frame() { NavigationUIVisibility = NavigationUIVisibility.Hidden };
            frame.Navigate(page);
            tabPages.Items.Add(new TabItem() { Header = header, Content = frame, Tag = page });
        }

        private static Page GetPage(object item)
        {
            TabItem tab = item as TabItem;
            return tab == null ? null : tab.Tag as Page;
        }

        /// <summary>
        /// 导出当前页面的列表
        /// </summary>
        private void OnClick_Export(object sender, RoutedEventArgs e)
        {
            Page page = GetPage(tabPages.SelectedItem);
            IExport2File export = page == null ? null : page.DataContext as IExport2File;
            if (export == null || !export.CanExport())
            {
                return;
            }
            SaveFileDialog dlg = new SaveFileDialog() { Filter = "CSV|*.csv" };
            if (dlg.ShowDialog(this) == true)
            {
                string result;
                export.Export2Excel(dlg.FileName, out result);
                MessageBox.Show(this, result);
            }
        }

        /// <summary>
        /// 当前页面的列表还有未取的记录时，取下一页
        /// </summary>
        private void OnClick_More(object sender, RoutedEventArgs e)
        {
            Page page = GetPage(tabPages.SelectedItem);
            IExTradeFunc more = page == null ? null : page.DataContext as IExTradeFunc;
            if (more == null || !more.CanGetMore() || !more.HasMore() || more.IsMoreGetting())
            {
                return;
            }
            more.GetMore();
        }

        /// <summary>
        /// 离开的页面卸载，显示的页面加载并按设置更新界面
        /// </summary>
        private void TabPages_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.OriginalSource != tabPages)
            {
                return;
            }
            foreach (Page page in e.RemovedItems.Cast<object>().Select(GetPage).Where(a => a != null))
            {
                ITradeFunc vm = page.DataContext as ITradeFunc;
                if (vm != null)
                {
                    vm.UnLoadPage();
                }
            }
            foreach (Page page in e.AddedItems.Cast<object>().Select(GetPage).Where(a => a != null))
            {
                ITradeFunc vm = page.DataContext as ITradeFunc;
                if (vm != null)
                {
                    vm.LoadPage();
                }
                IUpdataUC uc = page as IUpdataUC;
                if (uc != null)
                {
                    uc.Update();
                }
            }
        }
    }
}
