namespace Qualara.dci
{
    /// <summary>
    /// The response to every request but StartSession and ReadDir: the result, and any data
    /// from offset 16.
    /// </summary>
    public class dciPdu_RspGeneral
        : dciPdu
    {
        private byte m_OpCode;

        /// <summary>
        /// 0 for success, else the device's error code (a dciTranResultType number).
        /// </summary>
        public byte Result;
        public System.ArraySegment<byte>? Data;

        /// <summary>
        /// OpCode is the response's: the request's with 0x80 set.
        /// </summary>
        public dciPdu_RspGeneral(byte OpCode)
        {
            m_OpCode = OpCode;
        }

        public override void Encode(dciPacket Packet)
        {
            BaseEncode(Packet, m_OpCode, Data == null ? 8 : 8 + Data.Value.Count);
            Packet.Data[8] = Result;
            if (Data != null)
            {
                System.Array.Copy(Data.Value.Array, Data.Value.Offset, Packet.Data, 16, Data.Value.Count);
            }
        }
        public override void Decode(dciPacket Packet)
        {
            BaseDecode(m_OpCode, Packet, 8);
            Result = Packet.Data[8];
            // As with file stream data, the segment refers to the packet buffer itself.
            if (Packet.Length == 18)
            {
                Data = null;
            }
            else
            {
                Data = new System.ArraySegment<byte>(Packet.Data, 16, Packet.Length - 18);
            }
        }
    }
}
