using System;
using NativeInterop;

namespace h5sdkCSharp
{
    public partial class CH5LoginAnsInfo : IDisposable
    {
        private unsafe NativeLoginAnsInfo* loginAnsInfo;
        public unsafe CH5LoginAnsInfo(NativeLoginAnsInfo* self)
        {
            loginAnsInfo = self;
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
