namespace Qualara.dci
{
    /// <summary>
    /// Common type B layout: the PDU header and a file at 16, then 2 bytes of 0.
    /// </summary>
    public class dciPdu_TypeB
        : dciPdu
    {
        private byte m_OpCode;

        public ushort File;

        public dciPdu_TypeB(byte OpCode)
        {
            m_OpCode = OpCode;
        }

        public override void Encode(dciPacket Packet)
        {
            BaseEncode(Packet, m_OpCode, 12);
            ByteStream.Write(Packet.Data, 16, File, false);
        }
        public override void Decode(dciPacket Packet)
        {
            BaseDecode(m_OpCode, Packet, 12);
            File = ByteStream.ReadU16(Packet.Data, 16, false);
        }
    }
}
