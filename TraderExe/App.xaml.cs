using System.Windows;

namespace TraderExe
{
    /// <summary>
    /// 程序入口：启动时加载配置，登录后显示主窗口
    /// </summary>
    public partial class App : Application
    {
    }
}
