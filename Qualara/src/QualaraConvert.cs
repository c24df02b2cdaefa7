/*
 * Turns a hex string into bytes, two characters per byte, and returns null rather than an empty
 * array when the input is null or empty.
 */
using System;

namespace Qualara
{
    class QualaraConvert
    {
        public static byte[] ByteArrayFromHexString( string Data )
        {
            if (string.IsNullOrEmpty(Data))
            {
                return null;
            }
            int i;

            // Rounding up gives an odd-length string one extra byte, so "ABC" yields a 2-byte
            // buffer.
            byte[] buffer = new byte[(Data.Length + 1) / 2];
            for (i = 0; i < Data.Length; i += 2)
            {
                // A lone last digit becomes the high nibble, so "ABC" ends as 0xAB, 0xC0; a
                // non-hex character makes Convert.ToByte throw.
                if (i + 2 > Data.Length)
                {
                    buffer[i / 2] = Convert.ToByte(Data.Substring(i, 1), 16);
                    buffer[i / 2] *= 0x10;
                }
                else
                {
                    buffer[i / 2] = Convert.ToByte(Data.Substring(i, 2), 16);
                }
            }
            return buffer;
        }
    }
}
