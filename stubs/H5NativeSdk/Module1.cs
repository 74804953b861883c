// 替身：原生 H5 行情 SDK 的全局函数（C++/CLI 反编译后归在 Module1），h5sdkCSharp 经它们调用 SDK。
// 不连真的行情服务器：选项与会话按交出的指针记在托管表里，数据/日志/参数路径保存并在启动时检查，设了代理则经代理连接，
// 启动/停止全部会话时向会话设置的回调发 OnConnect、OnSdkLogin、OnClose；错误号查错误文本。
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace NativeInterop
{
    public static unsafe class Module1
    {
        public const int H5SDK_OK = 0;
        public const int H5SDK_INVALID_PARAM = -1;
        public const int H5SDK_CALLBACK_NOT_STARTED = -2;
        public const int H5SDK_SESSION_NOT_FOUND = -3;
        public const int H5SDK_PATH_NOT_FOUND = -4;
        public const int CLOSE_BY_USER = 0;

        private const string SdkVersion = "H5SDK 2.0.0 (stand-in)";
        private const string LocalIp = "127.0.0.1";
        private const int ServerPort = 9999; // 选项里没有服务器地址，会话连本机

        private static readonly Dictionary<int, string> errorTexts = new Dictionary<int, string>
        {
            { H5SDK_OK, "成功" },
            { H5SDK_INVALID_PARAM, "参数无效" },
            { H5SDK_CALLBACK_NOT_STARTED, "回调未启动" },
            { H5SDK_SESSION_NOT_FOUND, "会话不存在" },
            { H5SDK_PATH_NOT_FOUND, "路径不存在" },
        };

        private class SessionState
        {
            public INativeSdkCallback Callback;
            public int LocalPort;
            public bool Connected;
        }

        private static readonly object sync = new object();
        private static readonly HashSet<IntPtr> options = new HashSet<IntPtr>();
        private static readonly Dictionary<IntPtr, SessionState> sessions = new Dictionary<IntPtr, SessionState>();
        private static readonly Dictionary<string, IntPtr> strings = new Dictionary<string, IntPtr>(); // 交出的 C 字符串，进程内一直有效
        private static string dataPath, logPath, paramPath;
        private static int proxyType;
        private static string proxyIp;
        private static ushort proxyPort;
        private static bool callbackStarted;

        public static sbyte* GetSdkVersion()
        {
            return CString(SdkVersion);
        }

        public static NativeSessionOptions* CreateSessionOptions()
        {
            NativeSessionOptions* p = (NativeSessionOptions*)Marshal.AllocHGlobal(sizeof(NativeSessionOptions));
            lock (sync)
            {
                options.Add((IntPtr)p);
            }
            return p;
        }

        public static NativeSession* CreateSession(NativeSessionOptions* sessionOptions)
        {
            lock (sync)
            {
                if (!options.Contains((IntPtr)sessionOptions))
                {
                    return null;
                }
                NativeSession* p = (NativeSession*)Marshal.AllocHGlobal(sizeof(NativeSession));
                sessions.Add((IntPtr)p, new SessionState { LocalPort = 50000 + sessions.Count });
                return p;
            }
        }

        public static int SetSdkCallback(NativeSession* session, INativeSdkCallback callback)
        {
            SessionState state;
            lock (sync)
            {
                if (!sessions.TryGetValue((IntPtr)session, out state))
                {
                    return H5SDK_SESSION_NOT_FOUND;
                }
                state.Callback = callback;
                return H5SDK_OK;
            }
        }

        public static sbyte* GetErrorStringByErrorNo(int errorNo)
        {
            string text;
            if (!errorTexts.TryGetValue(errorNo, out text))
            {
                text = "未知错误号 " + errorNo;
            }
            return CString(text);
        }

        // 启动回调分发：此后启动、停止会话的事件才回到各会话的回调
        public static int StartSetCallback()
        {
            lock (sync)
            {
                callbackStarted = true;
            }
            return H5SDK_OK;
        }

        public static int StartAllSessions()
        {
            List<KeyValuePair<IntPtr, SessionState>> started = new List<KeyValuePair<IntPtr, SessionState>>();
            string peerIp;
            int peerPort;
            lock (sync)
            {
                if (!callbackStarted)
                {
                    return H5SDK_CALLBACK_NOT_STARTED;
                }
                if ((dataPath != null && !Directory.Exists(dataPath)) || (logPath != null && !Directory.Exists(logPath))
                    || (paramPath != null && !File.Exists(paramPath)))
                {
                    return H5SDK_PATH_NOT_FOUND;
                }
                // 设了代理则经代理连接
                peerIp = proxyType != 0 ? proxyIp : LocalIp;
                peerPort = proxyType != 0 ? proxyPort : ServerPort;
                foreach (KeyValuePair<IntPtr, SessionState> s in sessions)
                {
                    if (!s.Value.Connected)
                    {
                        s.Value.Connected = true;
                        started.Add(s);
                    }
                }
            }
            foreach (KeyValuePair<IntPtr, SessionState> s in started)
            {
                if (s.Value.Callback == null)
                {
                    continue;
                }
                s.Value.Callback.OnConnect((NativeSession*)s.Key, CString(peerIp), peerPort, CString(LocalIp), s.Value.LocalPort);
                s.Value.Callback.OnSdkLogin((NativeSession*)s.Key);
            }
            return H5SDK_OK;
        }

        public static int StopAllSessions()
        {
            List<KeyValuePair<IntPtr, SessionState>> stopped = new List<KeyValuePair<IntPtr, SessionState>>();
            lock (sync)
            {
                foreach (KeyValuePair<IntPtr, SessionState> s in sessions)
                {
                    if (s.Value.Connected)
                    {
                        s.Value.Connected = false;
                        stopped.Add(s);
                    }
                }
            }
            foreach (KeyValuePair<IntPtr, SessionState> s in stopped)
            {
                if (s.Value.Callback != null)
                {
                    s.Value.Callback.OnClose((NativeSession*)s.Key, CLOSE_BY_USER);
                }
            }
            return H5SDK_OK;
        }

        public static void SetH5DataPath(sbyte* path)
        {
            lock (sync)
            {
                dataPath = Str(path);
            }
        }

        public static void SetH5LogPath(sbyte* path)
        {
            lock (sync)
            {
                logPath = Str(path);
            }
        }

        public static void SetSdkParamPath(sbyte* path)
        {
            lock (sync)
            {
                paramPath = Str(path);
            }
        }

        // 替身的会话只在 StartAllSessions 时连接，标志不用
        public static void SetInitAutoConnectFlag(bool autoconnect)
        {
        }

        // type 为 0 表示不用代理；代理的用户名与密码替身不用
        public static int SetProxyOptions(int type, sbyte* ip, ushort port, sbyte* username, sbyte* password)
        {
            lock (sync)
            {
                proxyType = type;
                proxyIp = Str(ip);
                proxyPort = port;
            }
            return H5SDK_OK;
        }

        // 替身不交出标签项（没有函数造它们），故任何标签项都没有原始数据
        public static byte* GetRawData(NativeTagItem* tagItem, int index, int* length)
        {
            *length = 0;
            return null;
        }

        private static string Str(sbyte* s)
        {
            return Marshal.PtrToStringAnsi((IntPtr)s);
        }

        private static sbyte* CString(string s)
        {
            lock (sync)
            {
                IntPtr p;
                if (!strings.TryGetValue(s, out p))
                {
                    p = Marshal.StringToHGlobalAnsi(s);
                    strings.Add(s, p);
                }
                return (sbyte*)p;
            }
        }
    }
}
