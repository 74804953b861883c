/*
 * Holds one named configuration entry as plain properties: a name, its text content, a visibility
 * flag and an order. Nothing here parses Content, so callers interpret it according to Name.
 */
using HSUCF.WPF.Core;


//////////////////////////////////////////////////////////////////////
// 说明:后台tranlist表对应的配置实体类
//////////////////////////////////////////////////////////////////////

namespace COM.Model
{
    public class HangConfig
    {
        /// <summary>
        /// 配置参数名称，如“Holiday”
        /// </summary>
        private string _Name;
        /// <summary>
        /// 配置参数名称，如“Holiday”
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// 配置参数内容
        /// </summary>
        private string _Content;
        /// <summary>
        /// 配置参数内容
        /// </summary>
        public string Content
        {
            get { return _Content; }
            set { _Content = value; }
        }

        /// <summary>
        /// 客户端需隐藏的按钮，为1时隐藏，为0时显示（C#端尚且未用到）
        /// </summary>
        private bool _Visible;
        /// <summary>
        /// 客户端需隐藏的按钮，为1时隐藏，为0时显示（C#端尚且未用到）
        /// </summary>
        public bool Visible
        {
            // Visible is a bool and starts as false; the class itself does not convert or validate
            // the 1/0 values described above.
            get { return _Visible; }
            set { _Visible = value; }
        }

        /// <summary>
        /// 客户端显示的顺序（C#端尚且未用到）
        /// </summary>
        private int _Order;
        /// <summary>
        /// 客户端显示的顺序（C#端尚且未用到）
        /// </summary>
        public int Order
        {
            // Order defaults to 0, and no code here sorts by it, so entries left unset all share
            // the same position.
            get { return _Order; }
            set { _Order = value; }
        }
    }
}
