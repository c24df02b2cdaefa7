using System;
using Qualara.dci;

namespace Qualara.dciTarget.file
{
    /// <summary>
    /// Layout of a 4096-byte hardware config block: magic at 0, model at 4, file ID at 8, data from
    /// 12 for 4080 bytes, and a CRC32 in the last 4 bytes. All values are written with the
    /// big-endian flag false.
    /// </summary>
    public abstract class HwConfigBase
    {
        public const uint Magic = 0xE1AA3F09;
        public const int DataOffset = 12;
        public const int DataLength = 4080;

        public uint Model;
        public UInt16 FileID;
        public uint Crc32;

        //abstract methods
        /// <summary>
        /// Encodes the Data portion of the Hw Config datagram
        /// </summary>
        /// <param name="Data">Must be a 4080 byte array, is the Data portion of the message at offset 12</param>
        protected abstract void EncodeData(byte[] Data);

        protected static bool Check(ArraySegment<byte> Data)
        {
            // Requires the full 0x1000 bytes from Offset, so the reads below stay inside the
            // array.
            if (Data.Array.Length < 0x1000 + Data.Offset)
                return false;
            if (ByteStream.ReadU32(Data.Array, Data.Offset, false) != HwConfigBase.Magic)
                return false;
            // The CRC is checked over the whole block including the stored CRC, so a valid block
            // yields 0 here.
            if (crc32.genCrc(Data.Array, Data.Offset, 0x1000) != 0)
                return false;
            return true;
        }

        protected static bool Check(ArraySegment<byte> Data, UInt16 FileID)
        {
            if (!Check(Data))
                return false;
            if (ByteStream.ReadU16(Data.Array, Data.Offset + 8, false) != FileID)
                return false;
            return true;
        }

        /// <summary>
        /// Decodes a Hw config message and extracts the generic hardware config part. Sub-classes must extract their specific part of the 
        /// data
        /// </summary>
        /// <param name="Data">The 4K HW Config message to decode</param>
        protected HwConfigBase(ArraySegment<byte> Data)
        {
            // Does no validation itself. Callers must run Check first.
            Model = ByteStream.ReadU32(Data.Array, Data.Offset + 4, false);
            FileID = ByteStream.ReadU16(Data.Array, Data.Offset + 8, false);
            Crc32 = ByteStream.ReadU32(Data.Array, Data.Offset + 0x1000 - 4, false);
        }

        /// <summary>
        /// Fills the array with the "common" (e.g., non data body) parts of the hardware config
        /// </summary>
        /// <returns>4K byte array with common parts encoded</returns>
        public byte[] EncodeArray()
        {
            byte[] b = new byte[0x01000];

            ByteStream.Write(b, 0, HwConfigBase.Magic, false);
            ByteStream.Write(b, 4, this.Model, false);
            ByteStream.Write(b, 8, this.FileID, false);

            EncodeData(b);

            // The CRC goes in last, after EncodeData, so it covers the subclass data. It fills the
            // final 4 bytes, offsets 4092 to 4095.
            crc32.appendCrc(b, 0, b.Length - 4);

            return b;
        }

        /// <summary>
        /// Encodes a 4K message with the required information
        /// </summary>
        /// <returns>dciPdu_ReqWriteData ready to be send</returns>
        public dciPdu_ReqWriteData EncodePdu()
        {
            byte[] b = this.EncodeArray();
            dciPdu_ReqWriteData a = new dciPdu_ReqWriteData();

            a.File = this.FileID;
            // The whole 4K block is written from the start of the file named by FileID.
            a.Offset = 0;
            a.SetData(b);

            return a;
        }
    }
}
