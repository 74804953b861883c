/*
 * Keeps one shared, lazily created list of WinT2MessageModel entries for binding. New entries are
 * added through a stored WPF Dispatcher, so the ObservableCollection changes on that dispatcher's
 * thread.
 */
using HSUCF.WPF.Core;
using System;
using System.Collections.ObjectModel;
using System.Windows.Threading;
using System.Windows;
using COM.Model.TradeModel;

namespace COM.T2
{
    public class WinT2MessageViewModel : ViewModelBase
    {
        /// <summary>
        /// Only a GetInstance call with a non-null argument sets this, and nothing clears it. It
        /// therefore outlives DestroyInstance and is reused by the next instance.
        /// </summary>
        private static Dispatcher m_dispatcher = null;
        private static WinT2MessageViewModel m_instance = null;

        private WinT2MessageViewModel()
        {
            this.LstT2Msg = new ObservableCollection<WinT2MessageModel>();
        }
        public static WinT2MessageViewModel GetInstance(Dispatcher dispather = null)
        {
            if (m_instance == null)
            {
                m_instance = new WinT2MessageViewModel();
            }
            if (dispather != null)
            {
                m_dispatcher = dispather;
            }

            return m_instance;
        }

        public static void DestroyInstance()
        {
            m_instance = null;
        }

        public ObservableCollection<WinT2MessageModel> LstT2Msg
        {
            get
            {
                return GetValue(() => LstT2Msg);
            }
            set
            {
                SetValue<ObservableCollection<WinT2MessageModel>>(() => LstT2Msg, value);
            }
        }
        public void AddModel(WinT2MessageModel model)
        {
            // Nothing is added before some GetInstance call has supplied a dispatcher, or after
            // DestroyInstance. BeginInvoke queues the add and returns without waiting.
            if (m_instance != null && m_dispatcher != null)
            {
                m_dispatcher.BeginInvoke(new Action(() => { this.LstT2Msg.Add(model); }));
            }
        }

        public static bool CanAddModel()
        {
            if (m_instance != null)
            {
                return true;
            }
            return false;
        }


    }
}
