using System;
using NativeInterop;

namespace h5sdkCSharp
{
    public partial class CH5IBizResultSet : IDisposable
    {
        private unsafe NativeBizResultSet* resultSet;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
