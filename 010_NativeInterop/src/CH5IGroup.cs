using System;
using NativeInterop;

namespace h5sdkCSharp
{
    public partial class CH5IGroup : IDisposable
    {
        private unsafe NativeGroup* group;
        public unsafe CH5IGroup()
        {
            group = null;
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
