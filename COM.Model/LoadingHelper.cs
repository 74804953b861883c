/*
 * Keeps a static, process-wide list of registered trade panels together with a global lock flag
 * and a busy flag. LockAllTrade and UnLockAllTrade set the flag first and then call Lock or
 * UnLockTrade on every registered panel. Add2LockerManager locks a newly added panel at once if
 * the flag is already set, so panels registered late still match the current state. IsBusy raises
 * OnBusyChanged only when its value actually changes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;


namespace COM.Model
{
    /// <summary>
    /// Loading控制帮助类
    /// </summary>
    public class LoadingHelper
    {

        #region 数据属性

        /// <summary>
        /// 记录了所有的交易操作面板
        /// </summary>
        public static List<Tuple<string, ITradePartFunc>> LstTradeUC = new List<Tuple<string, ITradePartFunc>>();

        /// <summary>
        /// 记录了交易全局是否已经被锁定
        /// </summary>
        private static bool bTradeLocked = false;

        /// <summary>
        /// 标记系统是否正忙
        /// </summary>
        private static bool _isBusy = false;


        #endregion

        #region 事件定义

        /// <summary>
        /// 有繁忙状态发生变化时触发
        /// </summary>
        public static event Action<bool> OnBusyChanged;

        #endregion

        #region 对外公开方法

        /// <summary>
        /// 将一个操作面板加入到管理器中
        /// </summary>
        public static void Add2LockerManager(Tuple<string, ITradePartFunc> locker)
        {
            LstTradeUC.Add(locker);

            // A late-registered panel gets an empty message, because the message passed to
            // LockAllTrade is not stored; no check prevents the same panel from being added twice.
            if (bTradeLocked)
            { locker.Item2.Lock(""); }
        }

        /// <summary>
        /// 锁住所有交易面板
        /// </summary>
        public static void LockAllTrade(string msg)
        {
            bTradeLocked = true;

            foreach (var item in LstTradeUC)
            {
                item.Item2.Lock(msg);
            }
        }

        /// <summary>
        /// 解锁所有交易面板
        /// </summary>
        public static void UnLockAllTrade()
        {
            bTradeLocked = false;

            foreach (var item in LstTradeUC)
            {
                item.Item2.UnLockTrade();
            }
        }

        #endregion

        #region 属性

        /// <summary>
        /// 获取了一个值判断是否已经锁定
        /// </summary>

        public static bool IsLock
        {
            get { return bTradeLocked; }
        }

        /// <summary>
        /// 获取应用程序是否繁忙
        /// </summary>
        public static bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                // Setting the same value again does nothing: for example, going from false to true
                // fires OnBusyChanged(true), but a second assignment of true fires nothing.
                if (_isBusy != value)
                {
                    _isBusy = value;
                    if (OnBusyChanged != null)
                        OnBusyChanged(value);
                }
            }
        }


        #endregion
    }
}
