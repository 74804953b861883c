/*
 * Copies one field of a native tag item into managed memory. GetRawData asks the native module for
 * a pointer and a byte count at the given index, then copies exactly that many bytes into a new
 * array. GetString decodes those bytes as UTF-8. A null tag item or null native data makes both
 * methods return null.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using NativeInterop;

namespace h5sdkCSharp
{
    public partial class CH5IHsCommTagItem : IDisposable
    {
        private unsafe NativeTagItem* tagItem;

        public unsafe byte[] GetRawData(int iIndex)
        {
            if (tagItem == null)
            {
                return null;
            }
            // The native call writes the byte count here; if it reports 0 with a non-null pointer,
            // the result is an empty array rather than null.
            int length = 0;
            byte* data = Module1.GetRawData(tagItem, iIndex, &length);
            if (data == null)
            {
                return null;
            }
            byte[] bitByte = new byte[length];
            Marshal.Copy((IntPtr)data, bitByte, 0, length);
            return bitByte;
        }

        public string GetString(int iIndex)
        {
            byte[] bitByte = GetRawData(iIndex);
            if (bitByte != null)
            {
                // For example, bytes 0x41 0x42 decode to "AB", and an empty array gives an empty
                // string, not null.
                return Encoding.GetEncoding("utf-8").GetString(bitByte);
            }
            return null;
        }

        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                tagItem = null;
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
