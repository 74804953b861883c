namespace COM.XmlOperate
{
    /// <summary>
    /// 显示描述
    /// </summary>
    public class DisplayModel
    {
        /// <summary>
        /// 业务代码
        /// </summary>
        private string _apply;

        /// <summary>
        /// 业务代码
        /// </summary>
        public string Apply
        {
            // No validation here; Apply stays null until assigned and accepts any string.
            get { return _apply; }
            set { _apply = value; }
        }

        /// <summary>
        /// 描述
        /// </summary>
        private string _content;

        /// <summary>
        /// 描述
        /// </summary>
        public string Content
        {
            // Content likewise stays null until set; callers should handle null.
            get { return _content; }
            set { _content = value; }
        }
    }
}
