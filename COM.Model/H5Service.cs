/*
 * Holds a service's IP, port and name in the ViewModelBase value store, with each property reading
 * and writing through GetValue and SetValue keyed by a lambda naming it. Port is a ushort, limited
 * to 0 through 65535.
 */
using HSUCF.WPF.Core;
using System.Linq.Expressions;

namespace COM.Model
{
    public class H5Service : ViewModelBase
    {
        #region 属性
        /// <summary>
        /// 获取设置ip
        /// </summary>
        public string Ip
        {
            // The property is named Ip here but IP in H5Endpoint, so code copying between the two
            // must map the names by hand.
            get
            {
                return GetValue(() => Ip);
            }
            set
            {
                SetValue(() => Ip, value);
            }
        }
        /// <summary>
        /// 获取设置port
        /// </summary>
        public ushort Port
        {
            get
            {
                return GetValue(() => Port);
            }
            set
            {
                SetValue(() => Port, value);
            }
        }
        /// <summary>
        /// 获取设置Name
        /// </summary>
        public string Name
        {
            get
            {
                return GetValue(() => Name);
            }
            set
            {
                SetValue(() => Name, value);
            }
        }
        #endregion
    }
}
