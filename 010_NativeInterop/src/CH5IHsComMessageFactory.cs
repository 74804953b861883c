using System;
using NativeInterop;

namespace h5sdkCSharp
{
    public partial class CH5IHsComMessageFactory : IDisposable
    {
        private unsafe NativeMessageFactory* messageFactory;
        public unsafe CH5IHsComMessageFactory()
        {
            messageFactory = null;
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
