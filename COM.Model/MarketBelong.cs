/*
 * Links one market's display name to its menu id and market code as three plain properties, with
 * no validation or lookup.
 */
using HSUCF.WPF.Core;


//////////////////////////////////////////////////////////////////////
// 说明:多市场状态下，所属市场
//////////////////////////////////////////////////////////////////////

namespace COM.Model
{
    public class MarketBelong
    {
        /// <summary>
        /// 市场名称，如“网上铜市场”
        /// </summary>
        private string _Name;
        /// <summary>
        /// 市场名称，如“网上铜市场”
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// 对应市场菜单MenuID
        /// </summary>
        private int _MenuID;
        /// <summary>
        /// MenuID defaults to 0 when unset, and nothing here checks that it matches an existing
        /// menu.
        /// </summary>
        public int MenuID
        {
            get { return _MenuID; }
            set { _MenuID = value; }
        }

        /// <summary>
        /// 对应市场编码
        /// </summary>
        private string _MarketCode;
        /// <summary>
        /// 对应市场编码，如“Copper”
        /// </summary>
        public string MarketCode
        {
            // MarketCode is stored as given; null and empty strings are accepted.
            get { return _MarketCode; }
            set { _MarketCode = value; }
        }
    }
}
