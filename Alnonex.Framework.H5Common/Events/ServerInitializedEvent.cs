using Alnonex.Framework.H5Common;
using System;

namespace Alnonex.Framework.H5Common.Events
{
    public class ServerInitializedEvent : EventArgs
    {
        private ServerInfo _serverInfo;
        public ServerInitializedEvent(ServerInfo serverInfo)
        {
            ModuleBootstrap.Initializer.Run();
            this.ServerInfo = serverInfo;
        }

        public ServerInfo ServerInfo
        {
            get
            {
                return _serverInfo;
            }

            set
            {
                _serverInfo = value;
            }
        }
    }
}
