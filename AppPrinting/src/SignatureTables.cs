namespace App.Printing
{
    using System;

    /// <summary>
    /// Fixed byte sequences used by the printing code.
    /// </summary>
    internal static class SignatureTables
    {
        /// <summary>
        /// Single marker byte.
        /// </summary>
        public static byte[] SingleByteMarker = new byte[] { 24 };

        /// <summary>
        /// Marker with a bracketed tag between its first and last byte.
        /// </summary>
        public static byte[] BracketedTagMarker = new byte[] { 28, 60, 69, 80, 79, 83, 62, 24 };

        /// <summary>
        /// Prefixed code ending in 1.
        /// </summary>
        public static byte[] PrefixMarkerLow = new byte[] { 29, 73, 1 };

        /// <summary>
        /// Control sequence.
        /// </summary>
        public static byte[] ControlSequence = new byte[] { 28, 221, 1, 255, 0 };

        /// <summary>
        /// Prefixed code ending in 255.
        /// </summary>
        public static byte[] PrefixMarkerHigh = new byte[] { 29, 73, 255 };

        /// <summary>
        /// Trailer sequence.
        /// </summary>
        public static byte[] TrailerSequence = new byte[] { 16, 4, 20 };

        /// <summary>
        /// Prefixed code ending in 3.
        /// </summary>
        public static byte[] PrefixMarkerMid = new byte[] { 29, 73, 3 };
    }
}
