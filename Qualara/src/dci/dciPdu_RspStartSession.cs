/*
 * Wraps a response PDU with opcode 0x81. It holds the user access level in byte 9, then the
 * product, version and maximum PDU size from offset 16, and a 16-byte FileInfo at offset 28.
 * Encode and Decode use the same offsets.
 */
namespace Qualara.dci
{
    public class dciPdu_RspStartSession
        : dciPdu
    {
        public const byte OpCode = 0x81;

        /// <summary>
        /// These are the values meant for UserAccess. Encode and Decode copy that byte as it is and
        /// never check it against this list.
        /// </summary>
        public const byte UserAccess_None      = 0x00;
        public const byte UserAccess_Anonymous = 0x01;
        public const byte UserAccess_OTAP      = 0x02;
        public const byte UserAccess_Release   = 0x03;
        public const byte UserAccess_Factory   = 0x04;

        public uint   Product;
        public uint   Version;
        public ushort PduMax;
        public byte   UserAccess;

        /// <summary>
        /// This is created here because Decode fills the existing ExecFile in place rather than
        /// making a new one.
        /// </summary>
        public FileInfo ExecFile = new FileInfo();

        public dciPdu_RspStartSession()
        { }
        public dciPdu_RspStartSession(dciPacket Packet)
        { Decode(Packet); }

        public override void Encode(dciPacket Packet)
        {
            // The PDU header, 12 fixed bytes and the 16 byte exec file entry.
            BaseEncode(Packet, OpCode, 36);
            Packet.Data[9] = UserAccess;
            ByteStream.Write(Packet.Data, 16, Product, false);
            ByteStream.Write(Packet.Data, 20, Version, false);
            ByteStream.Write(Packet.Data, 24, PduMax, false);
            // Bytes 26 and 27 are written as zero and Decode does not read them back.
            ByteStream.Write(Packet.Data, 26, (ushort)0, false);
            ExecFile.Encode(Packet.Data, 28, false);
        }
        public override void Decode(dciPacket Packet)
        {
            BaseDecode(OpCode, Packet, 20);
            UserAccess = Packet.Data[9];
            Product = ByteStream.ReadU32(Packet.Data, 16, false);
            Version = ByteStream.ReadU32(Packet.Data, 20, false);
            PduMax  = ByteStream.ReadU16(Packet.Data, 24, false);
            ExecFile.Decode(Packet.Data, 28, false);
        }
    }
}
