/*
 * Fixed 28-byte value type handled through raw offsets: an int at offset 20, an int at 16 and a
 * 16-bit value at 0. CopyConstruct first puts the target into the reset state (7, 0, 0) and then
 * passes both pointers to Module1.po. Release hands the int at offset 0 to Module1.delete only
 * when the int at 20 is 8 or more, then writes the same reset state.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using System.Security;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    [DebugInfoInPDB, MiscellaneousBits(64), UnsafeValueType, NativeCppClass]
    internal struct WideString
    {
        [SpecialName]
        public static unsafe void CopyConstruct([In][Out] WideString* target, WideString* source)
        {
            *(int*)((byte*)target + 20) = 7;
            *(int*)((byte*)target + 16) = 0;
            *(short*)target = 0;
            Module1.po(target, source, 0u, 4294967295u);
        }


        [SpecialName]
        public static unsafe void Release([In][Out] WideString* target)
        {
            // Reset writes 7 to this field, so a target that was already released or freshly
            // copied is not deleted again. Any value of 8 or more means the int at offset 0 is
            // passed to Module1.delete.
            if (8u <= (uint)(*(int*)((byte*)target + 20)))
            {
                Module1.delete(*(int*)target);
            }
            *(int*)((byte*)target + 20) = 7;
            *(int*)((byte*)target + 16) = 0;
            *(short*)target = 0;
        }
    }
}
