// Stub: replaces the code that the Microsoft.Windows.CsWin32 generator writes for WindowPositioner.
using System.Runtime.InteropServices;

namespace Windows.Win32.Foundation
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct RECT
    {
        internal int left;
        internal int top;
        internal int right;
        internal int bottom;
    }
}
