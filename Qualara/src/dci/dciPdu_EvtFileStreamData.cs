/*
 * Wraps an event PDU with opcode 0xA0 that holds a 16-bit file number and an optional run of
 * stream bytes. Encode puts the file number at offset 16 and the bytes from offset 20, and Decode
 * reads them back.
 */
namespace Qualara.dci
{
    public class dciPdu_EvtFileStreamData
        : dciPdu
    {
        public const byte OpCode = 0xA0;

        public ushort File;
        public System.ArraySegment<byte>? Data;

        public dciPdu_EvtFileStreamData() { }
        public dciPdu_EvtFileStreamData(dciPacket Packet) { Decode(Packet); }

        public override void Encode(dciPacket Packet)
        {
            BaseEncode(Packet, OpCode, Data == null ? 12 : 12 + Data.Value.Count);
            ByteStream.Write(Packet.Data, 16, File, false);
            if (Data != null)
            {
                System.Array.Copy(Data.Value.Array, Data.Value.Offset, Packet.Data, 20, Data.Value.Count);
            }
        }
        public override void Decode(dciPacket Packet)
        {
            BaseDecode(OpCode, Packet, 12);
            File = ByteStream.ReadU16(Packet.Data, 16, false);
            // A packet length of 22 means there is no payload. A longer packet yields Length - 22
            // bytes, so a length of 30 gives 8 bytes starting at offset 20.
            if (Packet.Length == 22)
            {
                Data = null;
            }
            else
            {
                // The segment points into Packet.Data and does not copy it.
                Data = new System.ArraySegment<byte>(Packet.Data, 20, Packet.Length - 22);
            }
        }
    }
}
