using System.Collections.Generic;
using h5sdkCSharp;
using Xunit;

namespace Program.Tests.H5Sdk
{
    public class H5SdkTests
    {
        class RecordingCallback : CH5ISdkCallbackInterface
        {
            public readonly List<string> Events = new List<string>();
            public override void OnConnect(CH5Session session, string peerIp, int peerPort, string localIp, int localPort) { Events.Add("connect " + localIp); }
            public override void OnSdkLogin(CH5Session session) { Events.Add("login"); }
            public override void OnReceived(CH5Session session, CH5IHsCommMessage response) { Events.Add("received"); }
            public override void OnClose(CH5Session session, int reason) { Events.Add("close " + reason); }
            public override void OnError(CH5Session session, int errorNo) { Events.Add("error " + errorNo); }
            public override void OnCore(CH5Session session) { Events.Add("core"); }
        }

        [Fact]
        public unsafe void CreateSession_NeedsOptionsTheSdkMade()
        {
            Assert.Null(CPH5Interface.H5CreateSession(null));
            Assert.Null(CPH5Interface.H5CreateSession(new CH5SessionOptions(null)));
            Assert.NotNull(CPH5Interface.H5CreateSession(CPH5Interface.H5CreateSessionOptions()));
        }

        [Fact]
        public void StartAndStop_CallBackTheSessionsCallback()
        {
            CH5Session session = CPH5Interface.H5CreateSession(CPH5Interface.H5CreateSessionOptions());
            var callback = new RecordingCallback();
            Assert.Equal(0, session.SetSdkCallback(callback));
            CPH5Interface.H5StartSetCallback();

            Assert.Equal(0, CPH5Interface.H5StartAllSessions());
            Assert.Equal(0, CPH5Interface.H5StopAllSessions());
            Assert.Equal(new[] { "connect 127.0.0.1", "login", "close 0" }, callback.Events);
        }

        [Fact]
        public void SetProxyOptions_RejectsNullArguments()
        {
            Assert.Equal(-1, CPH5Interface.H5SetProxyOptions(2, null, 1080, "u", "p"));
            Assert.Equal(-1, CPH5Interface.H5SetProxyOptions(2, "127.0.0.1", 1080, "u", null));
        }

        [Fact]
        public void ErrorString_ByNumber()
        {
            Assert.Equal("参数无效", CPH5Interface.H5GetErrorStringByErrorNo(-1));
        }
    }
}
