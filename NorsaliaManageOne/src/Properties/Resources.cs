/*
 * Supplies the program's images by name. Each property returns Blank, so every read yields a
 * fresh, empty 16×16 bitmap.
 */
using System.Drawing;

namespace com.norsalia.Properties
{
    /// <summary>
    /// 程序的图像资源。原图不在源码中，这里都是空白图像。
    /// </summary>
    internal static class Resources
    {
        private static Image Blank
        {
            // A new Bitmap is made on every access and nothing caches it. Each caller owns the
            // image it gets and can dispose it without affecting anyone else.
            get { return new Bitmap(16, 16); }
        }

        internal static Image alert { get { return Blank; } }
        internal static Image c1 { get { return Blank; } }
        internal static Image c2 { get { return Blank; } }
        internal static Image c3 { get { return Blank; } }
        internal static Image c4 { get { return Blank; } }
        internal static Image doc { get { return Blank; } }
        internal static Image p1 { get { return Blank; } }
        internal static Image p11 { get { return Blank; } }
        internal static Image preview { get { return Blank; } }
        internal static Image tip2 { get { return Blank; } }
        internal static Image vcard { get { return Blank; } }
        internal static Image wait { get { return Blank; } }
    }
}
