/*
 * Abstract set of session event handlers that an application subclasses. CH5Session.SetSdkCallback
 * stores the instance and writes the session into the internal session field. Native events then
 * reach these methods along with that session wrapper.
 */
namespace h5sdkCSharp
{
    public abstract class CH5ISdkCallbackInterface
    {
        internal CH5Session session = null;

        public abstract void OnConnect(CH5Session session, string peerIp, int peerPort, string localIp, int localPort);
        public abstract void OnSdkLogin(CH5Session session);
        public abstract void OnReceived(CH5Session session, CH5IHsCommMessage response);
        public abstract void OnClose(CH5Session session, int reason);
        public abstract void OnError(CH5Session session, int errorNo);
        public abstract void OnCore(CH5Session session);
    }
}
