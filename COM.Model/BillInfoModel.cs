namespace COM.Model
{
    /// <summary>
    /// 操作员开票信息
    /// </summary>
    public class BillInfoModel
    {
        public string ExchangeId { get; set; }
        public string UserId { get; set; }
        public string UserName { get; set; }
        public string FullName { get; set; }
        public string ShortName { get; set; }
        public string Account { get; set; }
        public string TaxRegister { get; set; }
        public string Address { get; set; }
        public string Phone { get; set; }
        public string BankName { get; set; }
        public string BankAccount { get; set; }
        public string Contact { get; set; }
        public string ContactTelphone { get; set; }
        public string ContactMobile { get; set; }
    }
}
