using System;
using NativeInterop;

namespace h5sdkCSharp
{
    public partial class CH5IRecord : IDisposable
    {
        private unsafe NativeRecord* record;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
