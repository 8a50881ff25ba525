/*
 * Pairs a LUID with an attributes word, laid out sequentially with one-byte packing for interop.
 */
namespace Norsalia.Utils {
using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct LUID_AND_ATTRIBUTES
    {
        public LUID pLuid;
        public int Attributes;
    }
}
