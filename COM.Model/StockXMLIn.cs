/*
 * Carries a security code and a market code as two plain string fields with pass-through
 * accessors. Both start null, and since there is no base class or Equals override, instances
 * compare by reference.
 */
namespace COM.Model
{
    public class StockXMLIn
    {
        private string _prodCode;

        private string _hqTypeCode;

        /// <summary>
        /// 证券代码
        /// </summary>
        public string ProdCode
        {
            get
            {
                return this._prodCode;
            }
            set
            {
                this._prodCode = value;
            }
        }

        /// <summary>
        /// 市场代码
        /// </summary>
        public string HqTypeCode
        {
            get
            {
                return this._hqTypeCode;
            }
            set
            {
                this._hqTypeCode = value;
            }
        }
    }
}
