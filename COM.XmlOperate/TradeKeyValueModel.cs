using System;

namespace COM.XmlOperate
{
    /// <summary>
    /// 交易可下拉POCO
    /// </summary>
    public class TradeKeyValueModel
    {        
        /// <summary>
        /// 名字
        /// </summary>
        private string name;
        /// <summary>
        /// 名字
        /// </summary>
        public string Name
        {
            get {return name;}
            set {name= value;}
        }
        /// <summary>
        /// key
        /// </summary>
        private String key;
        /// <summary>
        /// key
        /// </summary>
        public String Key
        {
            get { return key; }
            set { key = value; }
        }

        /// <summary>
        /// value
        /// </summary>
        private String value;

        /// <summary>
        /// value
        /// </summary>
        public String Value
        {
            // In a getter there is no value parameter, so value here is the field.
            get { return value; }
            // this. is required because the setter's value parameter hides the field of the same
            // name.
            set { this.value = value; }
        }

    }
}
