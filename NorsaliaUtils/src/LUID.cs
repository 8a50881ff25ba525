/*
 * A sequential, one-byte-packed layout of two 32-bit halves for native interop.
 */
namespace Norsalia.Utils {
using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct LUID
    {
        public int LowPart;
        public int HighPart;
    }
}
