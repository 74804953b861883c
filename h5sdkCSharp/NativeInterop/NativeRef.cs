/*
 * Struct marked as a native C++ class whose static Exchange takes target and source pointers. Its
 * body is empty, so calling it changes neither.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using System.Security;

namespace NativeInterop
{
    [NativeCppClass, DebugInfoInPDB, MiscellaneousBits(64)]
    internal struct NativeRef
    {
        [SpecialName]
        public static unsafe void Exchange([In][Out] NativeRef* target, NativeRef* source)
        {

        }
    }
}
