namespace ModuleBootstrap
{
    /// <summary>
    /// 模块初始化器，此处无需做任何事
    /// </summary>
    internal static class Initializer
    {
        internal static void Run()
        {
        }
    }
}
