/*
 * Decodes one received-message row of the message database from raw bytes into fields and strings.
 * MakeObj checks two header words, and only then runs the private constructor. The constructor
 * reads fixed fields from offset 8 to 31. It then walks the variable text fields in order: a
 * 32-byte From, a 32-byte Subject, a BodyLen-byte Body and McrCount 16-byte entries. FindFirstNull
 * sizes each string, and empty fields become null.
 */
using System;
using System.Text;
using Qualara.dciTarget.file;

namespace Qualara.m1503
{
    /// <summary>
    /// Object that contains a user readable version of the message database row
    /// An object of this type will be created and should be used for all user interaction
    /// </summary>
    public class dci1503_MsgDb_RxMsgRow
    {
        public enum MsgType
        {
            Empty   = 255,
            Text    = 1,
            OTAP    = 2,
            Error   = 3, 
        }
        /// <summary>
        /// Bit masks to test against MsgFlags, for example (MsgFlags &amp; MsgFlag_Read) != 0.
        /// </summary>
        public const UInt16 MsgFlag_RecvReq = 1;
        public const UInt16 MsgFlag_ReadReq = 2;
        public const UInt16 MsgFlag_Read = 4;
        public const UInt16 MsgFlag_ReadSent = 8;
        public const UInt16 MsgFlag_McrReq = 16;
        public const UInt16 MsgFlag_McrAllowDev = 32;
        public const UInt16 MsgFlag_McrSent = 64;
        public const UInt16 MsgFlag_NormalRI = 128;//normal radio interface
        public const UInt16 MsgFlag_OTAP = 256;
        public const UInt16 MsgFlag_Priority = 512;
        public const UInt16 MsgFlag_Stale = 1024;
        public const UInt16 MsgFlag_Crypto = 2048;
        public const UInt16 MsgFlag_Forward = 4096;
        public const UInt16 MsgFlag_Lock = 32768;

        public MsgType Type;
        public Byte Msn;
        public UInt16 MsgFlags;
        public UInt16 BodyLen;
        public byte McrCount;
        public byte LocalTZ;
        public UInt32 MsgID;
        public UInt32 Addr;
        public Timestamp RTimestamp;
        public Timestamp QTimestamp;
        public String From;
        public String Subject;
        public String Body;
        public String[] Mcr;

        /// <summary>
        /// Accepts only data whose first 32-bit word, as read by ByteStream.ReadU32, has 0x0C in
        /// bits 8–15 (other bits are ignored) and whose second word equals 0x41. Otherwise, or for
        /// a null argument, returns null.
        /// </summary>
        public static dci1503_MsgDb_RxMsgRow MakeObj(ArraySegment<byte>? Data)
        {
            if (Data == null)
                return null;

             UInt32 j;
            j = ByteStream.ReadU32(Data.Value.Array, Data.Value.Offset, false);
            if ((j & 0x0000ff00) != 0x00000C00)
                return null;

            j = ByteStream.ReadU32(Data.Value.Array, Data.Value.Offset + 4, false);
            if (j != 0x41)
                return null;

            return new dci1503_MsgDb_RxMsgRow(Data.Value);
        }

        /// <summary>
        /// Returns the count of bytes before the first zero, capped at Max and at the array end. A
        /// field with no zero yields Max, and one that starts with zero yields 0.
        /// </summary>
        private int FindFirstNull(Byte[] Data, int Offset, int Max)
        {
            int i;

            for (i = 0; i < Max; i++)
            {
                if (Offset + i >= Data.Length)
                    break;
                if (Data[Offset + i] == 0)
                    break;
            }
            return i;
        }

        private dci1503_MsgDb_RxMsgRow(ArraySegment<byte> Data)
        {
            int i, j, k;

            // The byte is cast without validation, so any value other than 1, 2, 3 or 255 gives an
            // unnamed MsgType.
            Type = (MsgType)Data.Array[Data.Offset + 8];
            Msn = Data.Array[Data.Offset + 9];
            MsgFlags = ByteStream.ReadU16(Data.Array, Data.Offset + 10, false);
            BodyLen = ByteStream.ReadU16(Data.Array, Data.Offset + 12, false);
            McrCount = Data.Array[Data.Offset + 14];
            LocalTZ = Data.Array[Data.Offset + 15];
            MsgID = ByteStream.ReadU32(Data.Array, Data.Offset + 16, false);
            Addr = ByteStream.ReadU32(Data.Array, Data.Offset + 20, false);
            RTimestamp = Timestamp.FromUtc(ByteStream.ReadU32(Data.Array, Data.Offset + 24, false));
            QTimestamp = Timestamp.FromUtc(ByteStream.ReadU32(Data.Array, Data.Offset + 28, false));
            
            if (McrCount == 0)
                Mcr = null;
            else
                Mcr = new String[McrCount];

            // i is the running offset within the row. Each field advances it by its full width,
            // wherever its text ends.
            i = 32;
            j = FindFirstNull(Data.Array, Data.Offset + i, 32);
            if (j == 0)
                From = null;
            else
                From = System.Text.Encoding.ASCII.GetString(Data.Array, Data.Offset + i, j);
            i += 32;

            j = FindFirstNull(Data.Array, Data.Offset + i, 32);
            if (j == 0)
                Subject = null;
            else
                Subject = System.Text.Encoding.ASCII.GetString(Data.Array, Data.Offset + i, j);
            i += 32;

            // Body is bounded by BodyLen rather than a fixed width, so the Mcr entries start at 96
            // + BodyLen. With BodyLen 20 and McrCount 2, they sit at 116 and 132.
            j = FindFirstNull(Data.Array, Data.Offset + i, BodyLen);
            if (j == 0)
                Body = null;
            else
                Body = System.Text.Encoding.ASCII.GetString(Data.Array, Data.Offset + i, j);
            i += BodyLen;

            // Mcr is null only when McrCount is 0, in which case the loop does not run.
            for (k = 0; k < McrCount; k++)
            {
                j = FindFirstNull(Data.Array, Data.Offset + i, 16);
                if (j == 0)
                    Mcr[k] = null;
                else
                    Mcr[k] = System.Text.Encoding.ASCII.GetString(Data.Array, Data.Offset + i, j);
                i += 16;
            }
        }
    }
}
