using System;
using NativeInterop;

namespace h5sdkCSharp
{
    public partial class CH5ChangeAnsInfo : IDisposable
    {
        private unsafe NativeChangeAnsInfo* changeAnsInfo;
        public unsafe CH5ChangeAnsInfo(NativeChangeAnsInfo* self)
        {
            changeAnsInfo = self;
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
