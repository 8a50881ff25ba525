/*
 * Holds one bar of a barcode as a small value type: its horizontal offset, width and style, set by
 * the internal constructor and exposed to callers outside the assembly through get-only
 * properties.
 */
namespace Norsalia.BarCode
{
    public struct Bar
    {
        internal int x;
        internal int width;
        internal BarCodeBarStyles style;
        /// <summary>
        /// The offset becomes X unchanged, and there are no range checks, so zero or negative
        /// widths and offsets are stored as given.
        /// </summary>
        internal Bar(int offset, int width1, BarCodeBarStyles style1)
        {
            this.x = offset;
            this.width = width1;
            this.style = style1;
        }

        public BarCodeBarStyles Style
        {
            get
            {
                return this.style;
            }
        }

        public int Width
        {
            get
            {
                return this.width;
            }
        }

        public int X
        {
            get
            {
                return this.x;
            }
        }
    }
}
