/*
 * Shows message boxes over the application's main window using the configured caption. The
 * single-argument form can be called from any thread; off the UI thread it marshals itself onto
 * the dispatcher and waits there.
 */
namespace COM.TradeCore
{
    using COM.Model;
    using HSUCF.WPF.Controls;
    using System;
    using System.Threading;
    using System.Windows;

    public class MsgHelper
    {
        /// <summary>
        /// Carries the message into a dispatcher callback, which calls ShowMsg again, now on the UI
        /// thread.
        /// </summary>
        private sealed class ShowMessageState
        {
            public string message;

            internal void ShowMessage()
            {
                MsgHelper.ShowMsg(this.message);
            }
        }

        public static void ShowMsg(string msg)
        {
            ShowMessageState o = new ShowMessageState();
            o.message = msg;
            // Off the UI thread, Dispatcher.Invoke blocks the caller until the box is closed. A
            // background send task therefore pauses here before it clears, refreshes or resets
            // busy.
            if (System.Threading.Thread.CurrentThread == Application.Current.Dispatcher.Thread)
            {
                HsMessageBox.Show(Application.Current.MainWindow, o.message, EirtConfig.MsgInfo, MessageBoxButton.OK);
            }
            else
            {
                Application.Current.Dispatcher.Invoke(new Action(o.ShowMessage), new object[0]);
            }
        }

        /// <summary>
        /// The flag argument is not read; it only selects this overload. It shows Yes and No
        /// buttons with Yes as the default and makes no thread check. SingleTradeCore calls it
        /// before starting any background task.
        /// </summary>
        public static MessageBoxResult ShowMsg(string msg, object flag)
        {
            return HsMessageBox.Show(Application.Current.MainWindow, msg, EirtConfig.MsgInfo, MessageBoxButton.YesNo, MessageBoxImage.Asterisk, MessageBoxResult.Yes);
        }
    }
}
