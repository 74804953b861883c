// 替身：Open API 服务器的控制台入口。用法：OpenApiServer.exe <端口>，只监听 127.0.0.1。
using System;
using System.Threading;

namespace OpenApiServer
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8321;
            new Server(port).Start();
            Console.WriteLine("Open API 服务器替身已启动: http://127.0.0.1:{0}/", port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
