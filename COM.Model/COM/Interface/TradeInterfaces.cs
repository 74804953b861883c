namespace COM.Interface
{
    /// <summary>
    /// 交易页面的视图模型：页面显示、刷新、离开时由主窗口调用
    /// </summary>
    public interface ITradeFunc
    {
        void LoadPage();

        void Refresh();

        void UnLoadPage();
    }

    /// <summary>
    /// 查询结果分页取更多
    /// </summary>
    public interface IExTradeFunc
    {
        bool CanGetMore();

        void GetMore();

        bool HasMore();

        bool IsMoreGetting();
    }

    /// <summary>
    /// 导出到文件
    /// </summary>
    public interface IExport2File
    {
        bool Export2Excel(string file, out string result);

        bool CanExport();
    }

    /// <summary>
    /// 导出到文件，文件名由用途决定
    /// </summary>
    public interface IExport2FileWithName
    {
        bool Export2Excel(string file, out string result);

        string GetUseFor();
    }

    /// <summary>
    /// 设置改变后更新界面
    /// </summary>
    public interface IUpdataUC
    {
        void Update();
    }
}
