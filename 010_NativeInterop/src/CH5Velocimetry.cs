using System;
using NativeInterop;

namespace h5sdkCSharp
{
    public partial class CH5Velocimetry : IDisposable
    {
        private unsafe NativeVelocimetry* nativeVelocimetry;
        public unsafe CH5Velocimetry(NativeVelocimetry* velocimetry)
        {
            nativeVelocimetry = velocimetry;
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
