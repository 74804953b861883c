/*
 * Bundles a key press with the plugin and panel names it targets and the original KeyEventArgs, as
 * four plain properties with no logic.
 */
using System.Windows.Input;

//////////////////////////////////////////////////////////////////////
// 说明:键盘码定义
//////////////////////////////////////////////////////////////////////

namespace COM.Model
{
    public class MarketKey
    {
        /// <summary>
        /// 当前键盘码的值
        /// </summary>
        private Key _curKey;
        public Key curKey
        {
            get { return _curKey; }
            set { _curKey = value; }
        }
        /// <summary>
        /// 操作的插件名称
        /// </summary>
        private string _pluginName;
        public string pluginName
        {
            get { return _pluginName; }
            set { _pluginName = value; }
        }

        /// <summary>
        /// 操作插件下的子面板
        /// </summary>
        private string _panelName;
        public string panelName
        {
            get { return _panelName; }
            set { _panelName = value; }
        }

        /// <summary>
        /// 存储键盘事件
        /// </summary>
        private KeyEventArgs _keyEvent;
        /// <summary>
        /// keyEvent keeps a reference to the event arguments and is not kept in step with curKey; a
        /// caller that sets one must also set the other for the two to agree.
        /// </summary>
        public KeyEventArgs keyEvent
        {
            get { return _keyEvent; }
            set { _keyEvent = value; }
        }
    }
}
