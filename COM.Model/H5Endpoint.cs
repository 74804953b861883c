/*
 * Holds one endpoint's address, port, service name, measured speed, display text and icon path.
 * Every property is stored in the ViewModelBase value store through GetValue and SetValue, keyed
 * by a lambda naming the property. The properties are independent, and none is computed from
 * another.
 */
using HSUCF.WPF.Core;
using System.Linq.Expressions;

namespace COM.Model
{
    public class H5Endpoint : ViewModelBase
    {
        #region 属性
        /// <summary>
        /// 获取设置ip
        /// </summary>
        public string IP
        {
            get
            {
                return GetValue(() => IP);
            }
            set
            {
                SetValue(() => IP, value);
            }
        }
        /// <summary>
        /// 获取设置port
        /// </summary>
        public ushort Port
        {
            // Port is a ushort, so values run from 0 to 65535, and a negative or larger number
            // cannot be assigned without a cast.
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
        /// 获取设置SerName
        /// </summary>
        public string ServiceName
        {
            get
            {
                return GetValue(() => ServiceName);
            }
            set
            {
                SetValue(() => ServiceName, value);
            }
        }
        /// <summary>
        /// 获取设置测速结果:通讯速度，单位ms
        /// </summary>
        public string MeasureResult
        {
            get
            {
                return GetValue(() => MeasureResult);
            }
            set
            {
                SetValue(() => MeasureResult, value);
            }
        }
        /// <summary>
        /// 获取设置要显示的ip:port
        /// </summary>
        public string PointStr
        {
            get
            {
                // PointStr is not built from IP and Port; after changing either one, the caller
                // must also set PointStr, or the ip:port text shown stays at its old value.
                return GetValue(() => PointStr);
            }
            set
            {
                SetValue(() => PointStr, value);
            }
        }

        /// <summary>
        /// 获取设置服务的ico地址
        /// </summary>
        public string Icon
        {
            get
            {
                return GetValue(() => Icon);
            }
            set
            {
                SetValue(() => Icon, value);
            }
        }
        #endregion
    }
}
