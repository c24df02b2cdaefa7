namespace Qualara.dci
{
    /// <summary>
    /// A PDU carried in a dciPacket; the layout is at the top of dciPacket.cs.
    /// </summary>
    public abstract class dciPdu
    {
        public uint Session;

        public abstract void Encode(dciPacket Packet);
        public abstract void Decode(dciPacket Packet);

        /// <summary>
        /// Writes both headers; Length counts from offset 8 (the PDU header and payload).
        /// </summary>
        protected void BaseEncode(dciPacket Packet, byte OpCode, int Length)
        {
            System.Array.Clear(Packet.Data, 0, 16);
            Packet.Data[0] = dciPacket.StartMark;
            Packet.Data[2] = OpCode;
            ByteStream.Write(Packet.Data, 4, (ushort)Length, false);
            ByteStream.Write(Packet.Data, 12, Session, false);
            Packet.Length = dciPacket.HeaderLength + Length + 2;
        }

        /// <summary>
        /// Throws InvalidDataException unless the packet holds this opcode and at least
        /// MinLength bytes from offset 8.
        /// </summary>
        protected void BaseDecode(byte OpCode, dciPacket Packet, int MinLength)
        {
            if (Packet.PduOpCode != OpCode || Packet.Length - dciPacket.HeaderLength - 2 < MinLength)
            {
                throw new System.IO.InvalidDataException("dci PDU " + Packet.PduOpCode.ToString("X2") + " where " + OpCode.ToString("X2") + " was expected, or too short");
            }
            Session = ByteStream.ReadU32(Packet.Data, 12, false);
        }
    }
}
