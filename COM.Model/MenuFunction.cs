/*
 * Defines MenuInfo, a menu item that holds its child items in Children so menus can nest. It also
 * defines MenuFunction, a set of static strings, each read once from a _header member of types
 * under SCN_0301_00, SCN_0301_01, SCN_0301_04 and SCN_0301_06 when MenuFunction is first used.
 * MenuInfo implements INotifyPropertyChanged, but only IconResourceImage and IsVisible raise
 * PropertyChanged. A binding therefore sees later changes to those two properties alone.
 */
using HSUCF.WPF.Core;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace COM.Model
{
    /// <summary>
    /// 两级菜单项定义类
    /// </summary>
    public class MenuInfo : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// The constructor fills Children with an empty list, so a new item can be iterated without
        /// a null check; only the setter can later make it null.
        /// </summary>
        public MenuInfo()
        {
            this.Children = new List<MenuInfo>();

        }

        /// <summary>
        /// 子菜单
        /// </summary>
        private List<MenuInfo> _children;
        /// <summary>
        /// 子菜单
        /// </summary>
        public List<MenuInfo> Children
        {
            // Children is exposed as the list itself, so callers add children by changing the
            // list; no PropertyChanged is raised either for the setter or for additions.
            get { return _children; }
            set { _children = value; }
        }


        /// <summary>
        /// ID, Name, GroupCode, IconResourceKey, IndexURL and FuncType use plain setters that raise
        /// no PropertyChanged, so changing them after a view has bound to the item does not update
        /// that view.
        /// </summary>
        private int _id;

        /// <summary>
        /// 主菜单的id
        /// </summary>
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _name;

        /// <summary>
        /// 菜单名称
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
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

        private string _iconResourceKey;
        /// <summary>
        /// 图片资源的名称
        /// </summary>
        public string IconResourceKey
        {
            // IconResourceKey is only stored; IconResourceImage is not loaded from it, so whoever
            // sets the key must also assign the brush.
            get { return _iconResourceKey; }
            set
            {
                _iconResourceKey = value;
            }
        }

        /// <summary>
        /// IconResourceImage starts as null, so a view bound to it shows no icon until a brush is
        /// assigned.
        /// </summary>
        private ImageBrush _iconResourceImage;
        public ImageBrush IconResourceImage
        {
            get { return _iconResourceImage; }
            set
            {
                // Returning early when the same brush is assigned again suppresses a redundant
                // PropertyChanged event.
                if (_iconResourceImage == value) return;
                _iconResourceImage = value;
                // The handler is checked for null because no subscriber may be attached yet. The
                // event carries the property's name as a string, so renaming the property requires
                // changing this literal too.
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("IconResourceImage"));
                }
            }
        }

        private string _indexURL;

        /// <summary>
        /// 当点击菜单是，所需要跳转的URL
        /// </summary>
        public string IndexURL
        {
            // IndexURL is stored unchanged, and nothing here checks that it is well formed.
            get { return _indexURL; }
            set { _indexURL = value; }
        }

        private FuncType _funcType;

        /// <summary>
        /// 功能类型编号
        /// </summary>
        public FuncType FuncType
        {
            get { return _funcType; }
            set { _funcType = value; }
        }

        /// <summary>
        /// The backing field starts at the default Visibility value, which is Visible, so new items
        /// show until IsVisible is set to Collapsed or Hidden.
        /// </summary>
        private Visibility _isVisible;

        /// <summary>
        /// 该菜单是否显示,不显示-》Visibility.Collapse;显示-》Visibility.Visible
        /// </summary>
        public Visibility IsVisible
        {
            get { return _isVisible; }
            set
            {
                // Because of the equality guard, setting Visible while already Visible raises
                // nothing, while changing Visible to Collapsed raises one PropertyChanged for
                // "IsVisible".
                if (_isVisible == value) return;
                _isVisible = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("IsVisible"));
                }
            }
        }

        /// <summary>
        /// Declared once and shared by both notifying setters; subscribers receive this item as the
        /// sender.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }

    //SCN_0301企业交易市场上的菜单项功能类别
    //SCN_0301_00
    public class MenuFunction
    {
        #region 挂牌交易模块
        /// <summary>
        /// 报买挂牌 
        /// </summary>
        public static string buyEntrust = SCN_0301_00.SCN_0301_00_PNL_0301._tabBuy._header;

        /// <summary>
        /// 报卖挂牌 
        /// </summary>
        public static string sellEntrust = SCN_0301_00.SCN_0301_00_PNL_0301._tabSell._header;

        /// <summary>
        /// 双向挂牌 
        /// </summary>
        public static string buyAndSellEntrust = SCN_0301_00.SCN_0301_00_PNL_0301._tabBuyAndSell._header;

        /// <summary>
        /// 预约买入 
        /// </summary>
        public static string preBuyEntrust = SCN_0301_00.SCN_0301_00_PNL_0301._tabPreBuy._header;

        /// <summary>
        /// 预约卖出 
        /// </summary>
        public static string preSellEntrust = SCN_0301_00.SCN_0301_00_PNL_0301._tabPreSell._header;

        /// <summary>
        /// 买断撤单 
        /// </summary>
        public static string killOrderEntrust = SCN_0301_00.SCN_0301_00_PNL_0301._tabBuyCloseAll._header;

        #endregion

        /// <summary>
        /// 交割申请
        /// </summary>
        public static string apply = SCN_0301_00.SCN_0301_00_PNL_0302._tabDeliverApply._header;

        #region 查询统计
        /// <summary>
        /// 履约统计
        /// </summary>
        public static string matchInfo = SCN_0301_00.SCN_0301_00_PNL_0303._tabMatchInfo._header;

        /// <summary>
        /// 积分抽奖
        /// </summary>
        public static string luckInfo = SCN_0301_00.SCN_0301_00_PNL_0303._tabLuckInfo._header;

        /// <summary>
        /// 申请查询
        /// </summary>
        public static string applyInfo = SCN_0301_00.SCN_0301_00_PNL_0303._tabDeliverApplyInfo._header;

        /// <summary>
        /// 申请历史查询 
        /// </summary>
        public static string applyHistory = SCN_0301_00.SCN_0301_00_PNL_0303._tabApplyHistory._header;

        /// <summary>
        /// 交割单查询 
        /// </summary>
        public static string deliver = SCN_0301_00.SCN_0301_00_PNL_0303._tabDeliverPrint._header;

        /// <summary>
        /// 资产与持仓查询 
        /// </summary>
        public static string assetAndHold = SCN_0301_00.SCN_0301_00_PNL_0303._tabAssetAndHold._header;

        #region SCN_0301_01
        /// <summary>
        /// 当日委托 
        /// </summary>
        public static string todayOrder = SCN_0301_01.SCN_0301_01_PNL_0301._tabTodayOrderSearch._header;

        /// <summary>
        /// 当日成交 
        /// </summary>
        public static string todayDeal = SCN_0301_01.SCN_0301_01_PNL_0301._tabTodayDealSearch._header;

        /// <summary>
        /// 历史委托 
        /// </summary>
        public static string historyOrder = SCN_0301_01.SCN_0301_01_PNL_0301._tabHistoryOrderSearch._header;

        /// <summary>
        /// 历史成交 
        /// </summary>
        public static string historyDeal = SCN_0301_01.SCN_0301_01_PNL_0301._tabHistoryDealSearch._header;
        #endregion
        #endregion

        #region SCN_0301_04
        /// <summary>
        /// 账户余额变动 
        /// </summary>
        public static string tradeBalance = SCN_0301_04.SCN_0301_04_PNL_0301._tabTradeBalance._header;

        /// <summary>
        /// 银行转入 
        /// </summary>
        public static string tradeIn = SCN_0301_04.SCN_0301_04_PNL_0302._tabTradeIn._header;

        /// <summary>
        /// 银行转出 
        /// </summary>
        public static string tradeOut = SCN_0301_04.SCN_0301_04_PNL_0303._tabTradeOut._header;

        /// <summary>
        /// 转账查询
        /// </summary>
        public static string tradeQuery = SCN_0301_04.SCN_0301_04_PNL_0304._tabTradeQuery._header;
        #endregion

        #region SCN_0301_06
        /// <summary>
        /// 密码修改
        /// </summary>
        public static string changePwd = SCN_0301_06.SCN_0301_06_PNL_0302._header;
        #endregion

        /// <summary>
        /// 完成定义初始化菜单
        /// </summary>
        public static void InitMemu()
        {

        }

    }
}
