namespace Qualara.dci
{
    public class dciPdu_ReqStartSession
        : dciPdu
    {
        public const byte OpCode = 0x01;

        /// <summary>
        /// The password, sent as a 16 byte field padded with zeros.
        /// </summary>
        public string Pw = "";

        public override void Encode(dciPacket Packet)
        {
            BaseEncode(Packet, OpCode, 24);
            ByteStream.Write(Packet.Data, 16, Pw, 16);
        }
        public override void Decode(dciPacket Packet)
        {
            BaseDecode(OpCode, Packet, 24);
            Pw = ByteStream.ReadString(Packet.Data, 16, 16);
        }
    }
}
