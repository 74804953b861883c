/*
 * Static entry point over the native module. It reports the version and error texts, creates
 * session options and sessions wrapped in managed classes, starts and stops all sessions, and
 * passes paths, the auto-connect flag and proxy settings through. H5CreateSession accepts only
 * options whose native pointer is still set, as made by H5CreateSessionOptions. String arguments
 * are copied to ANSI buffers on the unmanaged heap, and those buffers last for one native call
 * only.
 */
using System;
using System.Runtime.InteropServices;
using NativeInterop;

namespace h5sdkCSharp
{
    public class CPH5Interface
    {
        public static unsafe string H5GetSdkVersion()
        {
            // Marshal.PtrToStringAnsi yields null when the native module returns a null pointer.
            return Marshal.PtrToStringAnsi((IntPtr)Module1.GetSdkVersion());
        }

        public static unsafe CH5SessionOptions H5CreateSessionOptions()
        {
            var sessionOption = Module1.CreateSessionOptions();
            // A failed native creation gives null rather than a wrapper around a null pointer.
            if (sessionOption == null)
            {
                return null;
            }
            return new CH5SessionOptions(sessionOption);
        }

        public static unsafe CH5Session H5CreateSession(CH5SessionOptions sessionOptions)
        {
            // Three inputs lead to a null result: null options, options already disposed (their
            // pointer is null), or a failed native call.
            if (sessionOptions == null)
            {
                return null;
            }

            NativeSession* session;
            NativeSessionOptions* sOption = sessionOptions.GetSessionOption();
            if (sOption == null)
            {
                return null;
            }

            session = Module1.CreateSession(sOption);
            if (session == null)
            {
                return null;
            }
            return new CH5Session(session);
        }

        public static unsafe string H5GetErrorStringByErrorNo(int errorNo)
        {
            // errorNo is passed through unchecked. The text comes from the native module and is
            // null for a null pointer.
            return Marshal.PtrToStringAnsi((IntPtr)Module1.GetErrorStringByErrorNo(errorNo));
        }

        public static int H5StartSetCallback()
        {
            return Module1.StartSetCallback();
        }

        public static int H5StartAllSessions()
        {
            return Module1.StartAllSessions();
        }

        public static int H5StopAllSessions()
        {
            return Module1.StopAllSessions();
        }

        public static unsafe void H5SetH5DataPath(string path)
        {
            // A null path is ignored silently, with no native call and no error.
            if (null == path)
            {
                return;
            }

            // ANSI conversion uses the system code page, so characters outside it may not reach
            // the native side unchanged.
            IntPtr ptr_s = Marshal.StringToHGlobalAnsi(path);
            sbyte* s = (sbyte*)ptr_s.ToPointer();

            Module1.SetH5DataPath(s);

            // The buffer is freed right after the call returns, so the pointer is valid only while
            // SetH5DataPath runs.
            Marshal.FreeHGlobal(ptr_s);
        }

        public static unsafe void H5SetH5LogPath(string path)
        {
            if (null == path)
            {
                return;
            }

            IntPtr ptr_s = Marshal.StringToHGlobalAnsi(path);
            sbyte* s = (sbyte*)ptr_s.ToPointer();

            // Same copy, call and free sequence as H5SetH5DataPath, with the same lifetime for the
            // pointer.
            Module1.SetH5LogPath(s);

            Marshal.FreeHGlobal(ptr_s);
        }

        public static unsafe void H5SetSdkParamPath(string path)
        {
            if (null == path)
            {
                return;
            }

            IntPtr ptr_s = Marshal.StringToHGlobalAnsi(path);
            sbyte* s = (sbyte*)ptr_s.ToPointer();

            Module1.SetSdkParamPath(s);

            Marshal.FreeHGlobal(ptr_s);
        }

        public static void H5SetInitAutoConnectFlag([MarshalAs(UnmanagedType.U1)] bool autoconnect)
        {
            // The flag is handed straight to the native setter, and nothing is returned.
            Module1.SetInitAutoConnectFlag(autoconnect);
        }
        public static unsafe int H5SetProxyOptions(int type, string ip, ushort port, string username, string password)
        {
            // This check runs before any allocation, so a null argument returns -1 without
            // touching unmanaged memory or calling the native module. An empty string still
            // passes.
            if (null == ip || null == username || null == password)
            {
                return -1;
            }

            IntPtr ptr_ip = Marshal.StringToHGlobalAnsi(ip);
            sbyte* s_ip = (sbyte*)ptr_ip.ToPointer();

            IntPtr ptr_username = Marshal.StringToHGlobalAnsi(username);
            sbyte* s_username = (sbyte*)ptr_username.ToPointer();

            IntPtr ptr_passsword = Marshal.StringToHGlobalAnsi(password);
            sbyte* s_password = (sbyte*)ptr_passsword.ToPointer();

            // type and port go through as given, and the native return code becomes this method's
            // result.
            int ret = Module1.SetProxyOptions(type, s_ip, port, s_username, s_password);

            // All three buffers are released only after the call, in the order they were
            // allocated.
            Marshal.FreeHGlobal(ptr_ip);
            Marshal.FreeHGlobal(ptr_username);
            Marshal.FreeHGlobal(ptr_passsword);

            return ret;
        }
    }
}
