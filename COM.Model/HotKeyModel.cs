/*
 * Describes one hotkey binding as plain properties: a command name, a display name, modifier keys
 * and the main key. It holds no logic, so duplicate or conflicting bindings are not detected here.
 */
using System.Windows.Input;

//////////////////////////////////////////////////////////////////////
// 说明:热键格式类
//////////////////////////////////////////////////////////////////////

namespace COM.Model
{
    public class HotKeyModel
    {
        /// <summary>
        /// 热键命令名称
        /// </summary>
        private string _Name;
        /// <summary>
        /// 热键命令名称，如"Order"
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// 热键命令中文名称
        /// </summary>
        private string _DisplayName;
        /// <summary>
        /// 热键命令中文名称
        /// </summary>
        public string DisplayName
        {
            get { return _DisplayName; }
            set { _DisplayName = value; }
        }

        /// <summary>
        /// 总控制键设置
        /// </summary>
        private ModifierKeys _ModiKeys;
        /// <summary>
        /// 总控制键设置
        /// </summary>
        public ModifierKeys ModiKeys
        {
            // ModifierKeys is a flags enum, so one value can combine keys such as
            // ModifierKeys.Control | ModifierKeys.Shift; it starts as ModifierKeys.None.
            get { return _ModiKeys; }
            set { _ModiKeys = value; }
        }


        /// <summary>
        /// 热键设置
        /// </summary>
        private Key _HotKey;
        /// <summary>
        /// 热键设置
        /// </summary>
        public Key HotKey
        {
            // HotKey starts as Key.None, the zero value of the Key enum.
            get { return _HotKey; }
            set { _HotKey = value; }
        }
    }
}
