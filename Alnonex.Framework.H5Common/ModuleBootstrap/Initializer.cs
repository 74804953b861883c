namespace ModuleBootstrap
{
    /// <summary>
    /// 混淆器的模块初始化器（原程序集中由混淆器注入），此处无需做任何事
    /// </summary>
    internal static class Initializer
    {
        internal static void Run()
        {
        }
    }
}
