/*
 * Reads and writes unsigned integers and UTF-8 strings at given offsets in a byte array, and each
 * integer call chooses big- or little-endian order. Each reader mirrors a writer, so a value
 * written in one byte order reads back unchanged in the same order.
 */
using System;
using System.Text;



namespace Qualara
{
    public class ByteStream
    {
        /// <summary>
        /// Builds the value by shifting in one byte at a time, most significant first; the
        /// little-endian path walks from Offset+3 down to Offset. For bytes 12 34 56 78 the result
        /// is 0x12345678 big-endian and 0x78563412 little-endian.
        /// </summary>
        public static UInt32 ReadU32(Byte[] Data, int Offset, bool BigEndian)
        {
            UInt32 Result;


            if (BigEndian)
            {
                Result = (UInt32)Data[Offset++];
                Result = Result << 8;
                Result += (UInt32)Data[Offset++];
                Result = Result << 8;
                Result += (UInt32)Data[Offset++];
                Result = Result << 8;
                Result += (UInt32)Data[Offset];
            }
            else
            {
                Offset += 3;
                Result = (UInt32)Data[Offset--];
                Result = Result << 8;
                Result += (UInt32)Data[Offset--];
                Result = Result << 8;
                Result += (UInt32)Data[Offset--];
                Result = Result << 8;
                Result += (UInt32)Data[Offset];
            }
            return Result;
        }
        /// <summary>
        /// Same scheme on two bytes: bytes 12 34 give 0x1234 big-endian and 0x3412 little-endian.
        /// </summary>
        public static UInt16 ReadU16(Byte[] Data, int Offset, bool BigEndian)
        {
            UInt16 Result;

            if (BigEndian)
            {
                Result = (UInt16)Data[Offset++];
                Result = (UInt16)(Result << 8);
                Result += (UInt16)Data[Offset];
            }
            else
            {
                Offset++;
                Result = (UInt16)Data[Offset--];
                Result = (UInt16)(Result << 8);
                Result += (UInt16)Data[Offset];
            }
            return Result;
        }
        public static Byte ReadU8(Byte[] Data, int Offset)
        {
            return Data[Offset];
        }
        public static string ReadString(Byte[] Data, int Offset, int Length)
        {
            string Result;
            int cnt = 0;
            int StrOffset = Offset;
            // Find null terminator
            while (cnt != Length)
            {
                if (Data[StrOffset] == 0) break;
                cnt++;
                StrOffset++;
            }
            // Length is a byte count and a zero byte ends the text early, so bytes 41 42 00 43
            // with Length 4 decode as "AB"; with no zero all Length bytes are decoded.
            if (cnt < Length) Length = cnt;
            System.Text.UTF8Encoding enc = new System.Text.UTF8Encoding();
            Result = enc.GetString(Data, Offset, Length);
            return Result;
        }
        public static string ReadStringWithNulls(Byte[] Data, int Offset, int Length, char NullReplacement)
        {
            string Result;
            int cnt = 0;
            int StrOffset = Offset;
            while (cnt != Length)
            {
                // Overwrites each zero byte in the caller's own array, so the source data stays
                // changed after the call and every byte in the range is decoded.
                if (Data[StrOffset] == 0) Data[StrOffset] = (byte)NullReplacement;
                cnt++;
                StrOffset++;
            }
            if (cnt < Length) Length = cnt;
            System.Text.UTF8Encoding enc = new System.Text.UTF8Encoding();
            Result = enc.GetString(Data, Offset, Length);
            return Result;
        }
        /// <summary>
        /// Big-endian puts the lowest byte in the last slot and little-endian puts it in the first,
        /// so 0x12345678 is written as 12 34 56 78 or 78 56 34 12.
        /// </summary>
        public static void Write(Byte[] Data, int Offset, UInt32 Value, bool BigEndian)
        {
            if (BigEndian)
            {
                Data[Offset + 3] = (byte)Value;
                Value = Value >> 8;
                Data[Offset + 2] = (byte)Value;
                Value = Value >> 8;
                Data[Offset + 1] = (byte)Value;
                Value = Value >> 8;
                Data[Offset] = (byte)Value;
            }
            else
            {
                Data[Offset] = (byte)Value;
                Value = Value >> 8;
                Data[Offset + 1] = (byte)Value;
                Value = Value >> 8;
                Data[Offset + 2] = (byte)Value;
                Value = Value >> 8;
                Data[Offset + 3] = (byte)Value;
            }
        }
        public static void Write(Byte[] Data, int Offset, UInt16 Value, bool BigEndian)
        {
            if (BigEndian)
            {
                Data[Offset + 1] = (byte)Value;
                Value = (ushort)(Value >> 8);
                Data[Offset] = (byte)Value;
            }
            else
            {
                Data[Offset] = (byte)Value;
                Value = (ushort)(Value >> 8);
                Data[Offset + 1] = (byte)Value;
            }
        }
        public static void Write(Byte[] Data, int Offset, Byte Value)
        {
            Data[Offset] = Value;
        }
        public static void Write(Byte[] Data, int Offset, string Text, int MaxTextLen)
        {
            // MaxTextLen counts characters, not bytes, and zero or a value past the text length
            // means the whole text. No terminating zero is written, and a non-ASCII character
            // takes more than one byte.
            if (MaxTextLen > Text.Length || MaxTextLen == 0) MaxTextLen = Text.Length;
            System.Text.UTF8Encoding enc = new System.Text.UTF8Encoding();
            enc.GetBytes(Text, 0, MaxTextLen, Data, Offset);
        }
    }
}
