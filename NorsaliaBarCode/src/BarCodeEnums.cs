/*
 * Declares the public option sets for the barcode library: which symbology to build, how bars and
 * text are drawn and aligned, which way the symbol faces, and what to show for invalid data. The
 * enums marked [Flags] give each member its own single bit, so members combine with bitwise OR.
 * The other enums are plain choices, where one value is meant at a time.
 */
using System;

namespace Norsalia.BarCode
{
        /// <summary>
        /// Bits start at 8, so the lowest three bits of a value of this type name no member.
        /// </summary>
        [Flags]
        public enum BarCodeBarStyles : uint
        {
            AddOnBar = 8u,
            LongBar = 16u,
            LowerBar = 32u,
            HigherBar = 64u,
        } // BarCodeBarStyles

        [Flags]
        public enum BarCodeCharacteristics : uint
        {
            HasAddOn = 1u,
        } // BarCodeCharacteristics

        /// <summary>
        /// Numbering starts at 1, so default(BarCodeClearArea), which is 0, is not a named member.
        /// </summary>
        public enum BarCodeClearArea : int
        {
            Left = 1,
            Top = 2,
            Right = 3,
            Bottom = 4,
            Middle = 5,
        } // BarCodeClearArea

        /// <summary>
        /// Backed by long because the bits run up to 1 &lt;&lt; 25. Horizontal placement (Left,
        /// Right, Center) and vertical placement (Top, Bottom, Middle) are separate bits, so the
        /// type itself does not stop two of one group being set at once.
        /// </summary>
        [Flags]
        public enum BarCodeDrawFlags : long
        {
            Left = 1L,
            Right = 2L,
            Center = 4L,
            NoDrawBackground = 8L,
            UniBarHeight = 16L,
            HideMainText = 32L,
            HideAddOnText = 64L,
            AddOnTextAtTop = 128L,
            AddOnTextAtBottom = 256L,
            MainTextAtTop = 512L,
            MainTextAtBottom = 1024L,
            NoUpcSmallFont = 2048L,
            RetainAspectRatio = 4096L,
            Top = 8192L,
            Bottom = 16384L,
            Middle = 32768L,
            CalculateSizeOnly = 65536L,
            NotPixelAligned = 131072L,
            NoStretchText = 262144L,
            ShowCode39StartStop = 524288L,
            Clip = 1048576L,
            PaintWholeRect = 2097152L,
            DrawTextOnly = 4194304L,
            DrawBackgroundOnly = 8388608L,
            WidthPerModule = 16777216L,
            NoRestoreGraphicsState = 33554432L,
        } // BarCodeDrawFlags

        /// <summary>
        /// Starts at 0, so an unset field of this type reads as Left. The orientation, text
        /// position and invalid-data enums below likewise default to their first member.
        /// </summary>
        public enum BarCodeHorizontalAlignment : int
        {
            Left = 0,
            Center = 1,
            Right = 2,
        } // BarCodeHorizontalAlignment

        public enum BarCodeOrientation : int
        {
            BottomFacing = 0,
            RightFacing = 1,
            TopFacing = 2,
            LeftFacing = 3,
        } // BarCodeOrientation

        public enum BarCodeTextPosition : int
        {
            Above = 0,
            Below = 1,
            NotShown = 2,
        } // BarCodeTextPosition

        /// <summary>
        /// Values are explicit and not contiguous (there is no 30, 32 to 45 or 47 to 51), and 0 is
        /// unused. Code that stores or switches on these numbers must use the listed values, not a
        /// range.
        /// </summary>
        public enum BarCodeType : int
        {
            EAN13 = 1,
            EAN8 = 2,
            UPCA = 3,
            CODE39CHECK = 4,
            CODABAR = 5,
            CODE39 = 6,
            C2OF5 = 7,
            INTERLEAVED2OF5 = 8,
            UPCE = 9,
            EAN13_2 = 10,
            EAN13_5 = 11,
            EAN8_2 = 12,
            EAN8_5 = 13,
            UPCA_2 = 14,
            UPCA_5 = 15,
            UPCE_2 = 16,
            UPCE_5 = 17,
            EAN128A = 18,
            EAN128B = 19,
            EAN128C = 20,
            CODE93 = 21,
            POSTNET = 22,
            CODE128A = 23,
            CODE128B = 24,
            CODE128C = 25,
            MSIPLESSEYCHECK10 = 26,
            MSIPLESSEYCHECK1010 = 27,
            MSIPLESSEYCHECK11 = 28,
            MSIPLESSEYCHECK1110 = 29,
            ROYALMAIL = 31,
            PLANET = 46,
            MSIPLESSEY = 52,
        } // BarCodeType

        public enum BarCodeVerticalAlignment : int
        {
            Top = 0,
            Middle = 1,
            Bottom = 2,
        } // BarCodeVerticalAlignment

        public enum InvalidDataAction : int
        {
            DisplayNone = 0,
            DisplayTextOnly = 1,
            DisplayDefaultBarCode = 2,
            DisplayInvalid = 3,
        } // InvalidDataAction
}
