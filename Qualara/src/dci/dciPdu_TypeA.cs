namespace Qualara.dci
{
    /// <summary>
    /// Common type A layout: the PDU header and no payload.
    /// </summary>
    public class dciPdu_TypeA
        : dciPdu
    {
        private byte m_OpCode;

        public dciPdu_TypeA(byte OpCode)
        {
            m_OpCode = OpCode;
        }

        public override void Encode(dciPacket Packet)
        {
            BaseEncode(Packet, m_OpCode, 8);
        }
        public override void Decode(dciPacket Packet)
        {
            BaseDecode(m_OpCode, Packet, 8);
        }
    }
}
