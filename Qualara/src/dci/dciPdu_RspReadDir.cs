/*
 * Wraps a response PDU with opcode 0x82 that lists 16-byte FileInfo entries packed in order from
 * offset 16. Decode works out the entry count from the packet length, and FindEntry looks up an
 * entry by file number.
 */
namespace Qualara.dci
{
    public class dciPdu_RspReadDir
        : dciPdu
    {
        public const byte OpCode = 0x82;

        public FileInfo[] Info;

        public dciPdu_RspReadDir()
        { }
        public dciPdu_RspReadDir(dciPacket Packet)
        {
            Decode(Packet);
        }

        public override void Encode(dciPacket Packet)
        {
            // A null Info is sent as an empty list, which matches Decode returning null when no
            // whole entry fits.
            if (Info == null)
            {
                BaseEncode(Packet, OpCode, 8);
                return;
            }

            BaseEncode(Packet, OpCode, 8 + (Info.Length * 16));

            for (int i = 0; i != Info.Length; i++)
            {
                Info[i].Encode(Packet.Data, 16 + (16 * i), false);
            }
        }
        public override void Decode(dciPacket Packet)
        {
            BaseDecode(OpCode, Packet, 16);

            // The entry count is the packet length minus 18, divided down to whole 16-byte
            // entries. For example, a length of 58 leaves 40 bytes, which makes 2 entries.
            int b = Packet.Length - 8 - 10;
            int n = b / 16;

            if (n == 0)
            {
                Info = null;
                return;
            }
            Info = new FileInfo[n];
            for (int i = 0; i != n; i++)
            {
                Info[i] = new FileInfo();
                Info[i].Decode(Packet.Data, 16 + (16 * i), false);
            }
        }
        /// <summary>
        /// Returns the first entry whose File matches FileID. Returns null if there is no match or
        /// Info is null.
        /// </summary>
        public FileInfo FindEntry(ushort FileID)
        {
            if (Info == null)
            {
                return null;
            }
            for (int i = 0; i != Info.Length; i++)
            {
                if (Info[i].File == FileID)
                {
                    return Info[i];
                }
            }
            return null;
        }
    }
}
