namespace AlvoVex.Common
{
    using System;
    using System.Globalization;

    public class HexEncoding
    {
        /// <summary>
        /// Converts two hex digits into a byte; a bad digit raises FormatException.
        /// </summary>
        public static byte HexToByte(string hex)
        {
            return byte.Parse(hex, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture);
        }
    }
}
