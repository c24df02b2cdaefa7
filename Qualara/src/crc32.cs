using System;

namespace Qualara
{
    /// <summary>
    /// CRC-32/JAMCRC (reflected polynomial 0xEDB88320, initial value 0xFFFFFFFF, no final xor).
    /// The CRC is stored little endian after the data it covers, so genCrc over data plus its
    /// stored CRC gives 0.
    /// </summary>
    public static class crc32
    {
        private static readonly uint[] m_Table = MakeTable();

        private static uint[] MakeTable()
        {
            uint[] table = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++)
                    c = ((c & 1) != 0) ? (0xEDB88320 ^ (c >> 1)) : (c >> 1);
                table[n] = c;
            }
            return table;
        }

        public static uint genCrc(byte[] data, int offset, int count)
        {
            uint crc = 0xFFFFFFFF;
            for (int i = offset; i < offset + count; i++)
                crc = m_Table[(crc ^ data[i]) & 0xFF] ^ (crc >> 8);
            return crc;
        }

        /// <summary>Writes the CRC of data[offset..offset+count) into the 4 bytes that follow.</summary>
        public static void appendCrc(byte[] data, int offset, int count)
        {
            ByteStream.Write(data, offset + count, genCrc(data, offset, count), false);
        }
    }
}
