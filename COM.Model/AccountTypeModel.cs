namespace COM.Model
{
    /// <summary>
    /// 账户类型
    /// </summary>
    public class AccountTypeModel
    {
        /// <summary>
        /// 类型Id
        /// </summary>
        public string TypeID { get; set; }

        /// <summary>
        /// 类型名称
        /// </summary>
        public string TypeName { get; set; }

        public override string ToString()
        {
            return TypeName;
        }
    }
}
