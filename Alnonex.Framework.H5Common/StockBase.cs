/*
 * Holds a product code, a name and a quote type code as plain, unvalidated properties.
 */
namespace Alnonex.Framework.H5Common
{
    /// <summary>
    /// FutureData declares these same three properties itself rather than inheriting them from this
    /// class.
    /// </summary>
    public class StockBase
    {
        private string _ProdCode;
        public string ProdCode
        {
            get { return _ProdCode; }
            set { _ProdCode = value; }
        }

        private string _ProdName;
        public string ProdName
        {
            get { return _ProdName; }
            set { _ProdName = value; }
        }

        private string _HqTypeCode;
        public string HqTypeCode
        {
            get { return _HqTypeCode; }
            set { _HqTypeCode = value; }
        }
    }
}
