namespace OBDAVIK.OpenApiUty
{
    /// <summary>
    /// 选股助手
    /// </summary>
    public class StockWizardInfo
    {
        /// <summary>
        /// 代码
        /// </summary>
        public string prod_code { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string prod_name { get; set; }
        /// <summary>
        /// 转换字符串
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Code, one space, then name; a null part prints as empty, so a null name leaves a
            // trailing space.
            return string.Format("{0} {1}", this.prod_code, this.prod_name);
        }
    }
}
