// 示例：调用方经 h5sdkCSharp 使用 H5 SDK（原生部分为 stubs/H5NativeSdk 替身）
using System;
using System.IO;
using h5sdkCSharp;

namespace H5Sdk
{
    class Program
    {
        // 调用方自己的回调：打印收到的会话事件
        class PrintCallback : CH5ISdkCallbackInterface
        {
            public override void OnConnect(CH5Session session, string peerIp, int peerPort, string localIp, int localPort)
            {
                Console.WriteLine("OnConnect: {0}:{1} -> {2}:{3}", localIp, localPort, peerIp, peerPort);
            }
            public override void OnSdkLogin(CH5Session session) { Console.WriteLine("OnSdkLogin"); }
            public override void OnReceived(CH5Session session, CH5IHsCommMessage response) { Console.WriteLine("OnReceived"); }
            public override void OnClose(CH5Session session, int reason) { Console.WriteLine("OnClose: reason " + reason); }
            public override void OnError(CH5Session session, int errorNo) { Console.WriteLine("OnError: " + errorNo); }
            public override void OnCore(CH5Session session) { Console.WriteLine("OnCore"); }
        }

        static void Main(string[] args)
        {
            Console.WriteLine("SDK version: " + CPH5Interface.H5GetSdkVersion());
            string dir = Path.Combine(Path.GetTempPath(), "h5sdk");
            Directory.CreateDirectory(dir);
            CPH5Interface.H5SetH5DataPath(dir);
            CPH5Interface.H5SetH5LogPath(dir);
            Console.WriteLine("proxy 127.0.0.1:1080 -> " + CPH5Interface.H5SetProxyOptions(2, "127.0.0.1", 1080, "user", "pass"));

            CH5SessionOptions options = CPH5Interface.H5CreateSessionOptions();
            CH5Session session = CPH5Interface.H5CreateSession(options);
            session.SetSdkCallback(new PrintCallback());
            CPH5Interface.H5StartSetCallback();
            Console.WriteLine("start -> " + CPH5Interface.H5StartAllSessions());
            Console.WriteLine("stop -> " + CPH5Interface.H5StopAllSessions());

            int errorNo = args.Length > 0 ? int.Parse(args[0]) : -2;
            Console.WriteLine("error {0}: {1}", errorNo, CPH5Interface.H5GetErrorStringByErrorNo(errorNo));
        }
    }
}
