namespace Qualara.dci
{
    public class dciPdu_ReqReadData
        : dciPdu
    {
        public const byte OpCode = 0x07;

        public ushort File;
        public uint Offset;
        /// <summary>
        /// The most bytes wanted; the device sends what there is, up to what fits in a packet.
        /// </summary>
        public ushort Length;

        public override void Encode(dciPacket Packet)
        {
            BaseEncode(Packet, OpCode, 20);
            ByteStream.Write(Packet.Data, 16, File, false);
            ByteStream.Write(Packet.Data, 20, Offset, false);
            ByteStream.Write(Packet.Data, 24, Length, false);
        }
        public override void Decode(dciPacket Packet)
        {
            BaseDecode(OpCode, Packet, 20);
            File = ByteStream.ReadU16(Packet.Data, 16, false);
            Offset = ByteStream.ReadU32(Packet.Data, 20, false);
            Length = ByteStream.ReadU16(Packet.Data, 24, false);
        }
    }
}
