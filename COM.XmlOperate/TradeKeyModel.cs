/*
 * Plain data holder for one trade shortcut entry: an integer id, a display name, a function code
 * string and the WPF keyboard Key bound to it. The properties only read and write their backing
 * fields, with no validation or change notification.
 */
using System.Windows.Input;

namespace COM.XmlOperate
{
    public class TradeKUiKeyModel
    {
        int id;
        string name, func;
        Key funcKey;

        /// <summary>
        /// ID
        /// </summary>
        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// key标识的功能
        /// </summary>
        public string Name
        {
            get { return name; }
            set{ name = value; }
        }
        /// <summary>
        /// 功能码
        /// </summary>
        public string Func
        {
            get { return func; }
            set { func = value; }
        }
        /// <summary>
        /// 功能Key
        /// </summary>
        public Key FuncKey
        {
            get { return funcKey; }
            set { funcKey = value; }
        }

    }
}
