/*
 * Struct marked as a native C++ class whose static Assign takes target and source pointers. The
 * body is empty, so a call leaves both unchanged.
 */
using NativeInterop;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using System.Security;

namespace NativeInterop
{
    [NativeCppClass, DebugInfoInPDB, MiscellaneousBits(64)]
    internal struct NativeSlot
    {
        [SpecialName]
        public static unsafe void Assign([In][Out] NativeSlot* target, NativeSlot* source)
        {

        }
    }
}
