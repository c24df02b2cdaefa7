/*
 * Builds and reads the WriteData request: a file at 16, an offset at 20 and the bytes to write
 * from 24. One of the SetData forms sets the optional data segment, and Encode copies that segment
 * into the packet. Decode instead points the segment into the received packet's buffer.
 */
namespace Qualara.dci
{
    public class dciPdu_ReqWriteData
        : dciPdu
    {
        public const byte OpCode = 0x08;

        public ushort File;
        public uint Offset;
        /// <summary>
        /// The bytes to write, at most 4096; null for none.
        /// </summary>
        public System.ArraySegment<byte>? Data;

        public void SetData(byte[] Bytes)
        {
            Data = new System.ArraySegment<byte>(Bytes);
        }
        public void SetData(byte[] Bytes, int Offset, int Count)
        {
            Data = new System.ArraySegment<byte>(Bytes, Offset, Count);
        }
        /// <summary>
        /// The text as a field of FixedLength bytes, padded with zeros.
        /// </summary>
        public void SetData(string Text, int FixedLength)
        {
            byte[] b = new byte[FixedLength];
            ByteStream.Write(b, 0, Text, FixedLength);
            SetData(b);
        }

        public override void Encode(dciPacket Packet)
        {
            // The PDU length is 16 (8 header bytes, file 2, two zero bytes, offset 4) plus the
            // data. For example, 100 data bytes give 116, and the packet is 8 + 116 + 2 = 126
            // bytes.
            BaseEncode(Packet, OpCode, Data == null ? 16 : 16 + Data.Value.Count);
            ByteStream.Write(Packet.Data, 16, File, false);
            ByteStream.Write(Packet.Data, 20, Offset, false);
            if (Data != null)
            {
                System.Array.Copy(Data.Value.Array, Data.Value.Offset, Packet.Data, 24, Data.Value.Count);
            }
        }
        public override void Decode(dciPacket Packet)
        {
            BaseDecode(OpCode, Packet, 16);
            File = ByteStream.ReadU16(Packet.Data, 16, false);
            Offset = ByteStream.ReadU32(Packet.Data, 20, false);
            // The segment refers to the packet buffer itself.
            if (Packet.Length == 26)
            {
                // 26 is 8 + 16 + 2, so the packet carries no data bytes.
                Data = null;
            }
            else
            {
                // The data count is the packet length less 26. For example, a 126-byte packet
                // holds 100 bytes.
                Data = new System.ArraySegment<byte>(Packet.Data, 24, Packet.Length - 26);
            }
        }
    }
}
