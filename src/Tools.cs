using System;
using System.Globalization;

namespace IPDiscovery
{
    /// <summary>
    /// Converts IP and MAC addresses between their numbers and their text.
    /// </summary>
    class Tools
    {
        public Tools()
        {
        }

        /// <summary>
        /// The argument is not used: both constructors give the same conversions.
        /// </summary>
        public Tools(int nUnused)
        {
        }

        /// <summary>
        /// The first octet comes from the high byte, so 0xC0A80001 gives "192.168.0.1".
        /// </summary>
        public string ConvertIP(uint address)
        {
            return String.Format("{0}.{1}.{2}.{3}", address >> 24, (address >> 16) & 0xFF,
                (address >> 8) & 0xFF, address & 0xFF);
        }

        /// <summary>
        /// Reads the text ConvertIP writes. Throws FormatException for text that is not four
        /// dot-separated numbers and OverflowException for a number over 255.
        /// </summary>
        public uint ParseIP(string text)
        {
            return (uint)Parse(text, '.', 4, NumberStyles.Integer);
        }

        /// <summary>
        /// The six bytes, the first from the top of the 48 bits, as two upper-case hex digits
        /// each: "XX : XX : XX : XX : XX : XX".
        /// </summary>
        public string ConvertMAC(ulong mac)
        {
            string[] astrBytes = new string[6];
            for (int i = 0; i < astrBytes.Length; i++)
            {
                astrBytes[i] = ((mac >> (40 - 8 * i)) & 0xFF).ToString("X2");
            }
            return String.Join(" : ", astrBytes);
        }

        /// <summary>
        /// Reads the text ConvertMAC writes, with the same exceptions as ParseIP.
        /// </summary>
        public ulong ParseMAC(string text)
        {
            return Parse(text, ':', 6, NumberStyles.AllowHexSpecifier);
        }

        private ulong Parse(string text, char separator, int nCount, NumberStyles style)
        {
            string[] astrParts = text.Split(separator);
            if (astrParts.Length != nCount)
            {
                throw new FormatException("Expected " + nCount + " parts separated by '" + separator + "': " + text);
            }

            ulong value = 0;
            foreach (string strPart in astrParts)
            {
                value = (value << 8) | Byte.Parse(strPart.Trim(), style, CultureInfo.InvariantCulture);
            }
            return value;
        }
    }
}
