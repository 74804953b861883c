using HSUCF.WPF.Core;

//////////////////////////////////////////////////////////////////////
// 说明:主菜单属性类
//////////////////////////////////////////////////////////////////////

namespace COM.Model
{
    /// <summary>
    /// Flat menu row; a tree is formed only through ParentId pointing at another row's MenuId.
    /// </summary>
    public class MainMenu
    {
        /// <summary>
        /// 菜单ID
        /// </summary>
        private int _MenuId;
        /// <summary>
        /// 菜单ID
        /// </summary>
        public int MenuId
        {
            get { return _MenuId; }
            set { _MenuId = value; }
        }

        /// <summary>
        /// 菜单类型
        /// </summary>
        private int _GroupType;
        /// <summary>
        /// 菜单类型
        /// </summary>
        public int GroupType
        {
            get { return _GroupType; }
            set { _GroupType = value; }
        }

        /// <summary>
        /// 父菜单ID
        /// </summary>
        private int _ParentId;
        /// <summary>
        /// 父菜单ID
        /// </summary>
        public int ParentId
        {
            // Nothing here checks that the referenced parent exists or that the chain has no loop;
            // an unset value is 0.
            get { return _ParentId; }
            set { _ParentId = value; }
        }

        /// <summary>
        /// 菜单编号
        /// </summary>
        private string _GroupCode;
        /// <summary>
        /// 菜单编号
        /// </summary>
        public string GroupCode
        {
            get { return _GroupCode; }
            set { _GroupCode = value; }
        }

        /// <summary>
        /// 菜单名称
        /// </summary>
        private string _GroupName;
        /// <summary>
        /// 菜单名称
        /// </summary>
        public string GroupName
        {
            get { return _GroupName; }
            set { _GroupName = value; }
        }

        /// <summary>
        /// 链接地址
        /// </summary>
        private string _IndexURL;
        /// <summary>
        /// 链接地址
        /// </summary>
        public string IndexURL
        {
            // Kept as a plain string; no URL format check is done here.
            get { return _IndexURL; }
            set { _IndexURL = value; }
        }
    }
}
