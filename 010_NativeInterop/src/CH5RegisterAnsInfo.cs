using System;
using NativeInterop;

namespace h5sdkCSharp
{
    public partial class CH5RegisterAnsInfo : IDisposable
    {
        private unsafe NativeRegisterAnsInfo* registerAnsInfo;
        public unsafe CH5RegisterAnsInfo(NativeRegisterAnsInfo* self)
        {
            registerAnsInfo = self;
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
