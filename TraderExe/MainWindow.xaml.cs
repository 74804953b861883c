using System.Windows;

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
        }
    }
}
