/*
 * Holds a security's code, name and market code, with code and name routed through inherited
 * GetValue/SetValue and the market code kept in a plain field. Equality and hashing use ProdCode
 * alone, so hash-based collections treat two instances with the same code as one item.
 */
namespace COM.Model
{
    /// <summary>
    /// 证券类
    /// </summary>
    public class SimpleStock : HSUCF.WPF.Core.ViewModelBase
    {
        /// <summary>
        /// 证券代码
        /// </summary>
        public string ProdCode
        {
            get { return GetValue(() => ProdCode); }
            set { SetValue(() => ProdCode, value); }
        }

        /// <summary>
        /// 证券名称
        /// </summary>
        public string ProdName
        {
            get { return GetValue(() => ProdName); }
            set { SetValue(() => ProdName, value); }
        }

        /// <summary>
        /// 市场编码
        /// </summary>
        private string _hqTypeCode;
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

        /// <summary>
        /// A null or non-SimpleStock argument gives false, and two instances whose codes are both
        /// null are equal because string == treats two nulls as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            SimpleStock o = obj as SimpleStock;
            if (o != null && ProdCode == o.ProdCode)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public override int GetHashCode()
        {
            // A null code hashes to 0, which keeps the hash consistent with two null codes
            // comparing equal.
            return ProdCode == null ? 0 : ProdCode.GetHashCode();
        }
    }
}
