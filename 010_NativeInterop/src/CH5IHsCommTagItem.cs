using System;
using System.Text;
using NativeInterop;

namespace h5sdkCSharp
{
    public partial class CH5IHsCommTagItem : IDisposable
    {
        private unsafe NativeTagItem* tagItem;

        public string GetString(int iIndex)
        {
            byte[] bitByte = GetRawData(iIndex);
            if (bitByte != null)
            {
                return Encoding.GetEncoding("utf-8").GetString(bitByte);
            }
            return null;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
