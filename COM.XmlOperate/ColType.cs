namespace COM.XmlOperate
{
    /// <summary>
    /// 列显示类型（布局文件的 DisplayColType）
    /// </summary>
    public enum ColType
    {
        TextBlock,
        Button,
        CheckBox,
        TextBox
    }
}
