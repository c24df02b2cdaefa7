/*
 * Converts between typed dock-server requests and responses and the byte payloads carried by
 * SPacketTx and SPacketRx, with one Encode/Decode pair per message code. Each encoder sizes a byte
 * array, writes fields at fixed offsets with ByteStream for numbers and the shared ASCII encoder
 * for text, and wraps the array in an SPacketTx tagged with a PacketCode value. Each decoder first
 * checks RxCode and the payload length. On a mismatch it sets every out value to zero, null,
 * Unknown or a default segment and returns false. Otherwise it reads the offsets its encoder
 * wrote, so each pair must change together.
 */
using System;
using System.Text;
using Qualara;
using cliFile = Qualara.cliFile;

namespace Qualara.DockServer
{
    class Packet
    {
        /// <summary>
        /// Request codes lie in the 0x100 block (256 to 264), response codes in the 0x200 block
        /// (512 to 515), and the generic result response is 0x8000. Decoders compare these against
        /// SPacketRx.RxCode, so changing a code here changes what both ends accept.
        /// </summary>
        private static class PacketCode
        {
            public const ushort ReqFirmwareVersion         = 256;
            public const ushort ReqFirmwareImage           = 257;
            public const ushort ReqUpgradeComplete         = 258;
            public const ushort ReqCheckSerialNumberExists = 260;
            public const ushort ReqSerialNumberCreated     = 261;
            public const ushort ReqProgrammingInfo         = 262;
            public const ushort ReqMarkAsProgrammed        = 263;
            public const ushort ReqUploadNVLog             = 264;
            public const ushort RspFirmwareVersion         = 512;
            public const ushort RspFirmwareImage           = 513;
            public const ushort RspProgrammingInfo         = 515;
            public const ushort RspResult                  = 32768;
        }

        /// <summary>
        /// Every method shares this encoder; ASCII gives one byte per character, which is why
        /// payload sizes can be computed from a string's Length.
        /// </summary>
        private static ASCIIEncoding m_ASCII = new ASCIIEncoding();

        /// <summary>
        /// Payload layout is a 4-byte Model, one tag byte, then the label bytes with no terminator,
        /// so Label "abc" yields 4 + 1 + 3 = 8 bytes.
        /// </summary>
        public static SPacketTx Encode_ReqFirmwareVersion(uint Model, cliFile.ImageTagType ImageTag, string Label)
        {
            byte[] String = new byte[4 + 1 + Label.Length];

            ByteStream.Write(String, 0, Model, false);
            // Any tag other than Boot, including Unknown, is sent as 'P'.
            String[4] = ImageTag == cliFile.ImageTagType.Boot ? (byte)'B' : (byte)'P';
            m_ASCII.GetBytes(Label, 0, Label.Length, String, 5);

            SPacketTx Tx = new SPacketTx(PacketCode.ReqFirmwareVersion, String, 0, String.Length);

            return Tx;
        }

        public static bool Decode_ReqFirmwareVersion(SPacketRx Packet, out uint Model, out cliFile.ImageTagType ImageTag, out string Label)
        {
            byte[] Payload = Packet.Payload;

            // Six bytes is the five-byte header plus at least one label byte; the label takes
            // every byte after offset 5.
            if (Payload.Length < 6 || Packet.RxCode != PacketCode.ReqFirmwareVersion)
            {
                Model    = 0;
                ImageTag = cliFile.ImageTagType.Unknown;
                Label    = null;
                return false;
            }

            Model    = ByteStream.ReadU32(Payload, 0, false);
            // Any byte other than 'B' decodes as Prog, so Unknown never comes back from a
            // successful decode.
            ImageTag = Payload[4] == (byte)'B' ? cliFile.ImageTagType.Boot : cliFile.ImageTagType.Prog;
            Label    = m_ASCII.GetString(Payload, 5, Payload.Length - 5);

            return true;
        }

        /// <summary>
        /// Fixed 9-byte layout: Model at 0, tag byte at 4, Version at 5 to 8, the same positions
        /// the decoder reads after its exact-length check.
        /// </summary>
        public static SPacketTx Encode_ReqFirmwareImage(uint Model, cliFile.ImageTagType ImageTag, uint Version)
        {
            byte[] Payload = new byte[9];

            ByteStream.Write(Payload, 0, Model, false);
            Payload[4] = ImageTag == cliFile.ImageTagType.Boot ? (byte)'B' : (byte)'P';
            ByteStream.Write(Payload, 5, Version, false);

            SPacketTx Tx = new SPacketTx(PacketCode.ReqFirmwareImage, Payload, 0, Payload.Length);

            return Tx;
        }

        public static bool Decode_ReqFirmwareImage(SPacketRx Packet, out uint Model, out cliFile.ImageTagType ImageTag, out uint Version)
        {
            byte[] Payload = Packet.Payload;

            if (Payload.Length != 9 || Packet.RxCode != PacketCode.ReqFirmwareImage)
            {
                Model    = 0;
                ImageTag = cliFile.ImageTagType.Unknown;
                Version  = 0;
                return false;
            }

            Model    = ByteStream.ReadU32(Payload, 0, false);
            ImageTag = Payload[4] == (byte)'B' ? cliFile.ImageTagType.Boot : cliFile.ImageTagType.Prog;
            Version  = ByteStream.ReadU32(Payload, 5, false);

            return true;
        }

        /// <summary>
        /// Unlike the firmware-version request, the tag comes first: tag byte at 0, Version at 1 to
        /// 4, then the ESN bytes from offset 5, so a 10-character ESN gives 15 bytes.
        /// </summary>
        public static SPacketTx Encode_ReqUpgradeComplete(string Esn, cliFile.ImageTagType ImageTag, uint Version)
        {
            byte[] Payload = new byte[Esn.Length + 1 + 4];
            int index   = 0;

            Payload[index] = ImageTag == cliFile.ImageTagType.Boot ? (byte)'B' : (byte)'P';      index++;
            ByteStream.Write(Payload, index, Version, false);                                    index += 4;
            index += m_ASCII.GetBytes(Esn, 0, Esn.Length, Payload, index);

            SPacketTx Tx = new SPacketTx(PacketCode.ReqUpgradeComplete, Payload, 0, Payload.Length);

            return Tx;
        }

        public static bool Decode_ReqUpgradeComplete(SPacketRx Packet, out string Esn, out cliFile.ImageTagType ImageTag, out uint Version)
        {
            byte[] Payload = Packet.Payload;
            int index   = 0;

            // Fifteen bytes is the five-byte header plus at least ten ESN bytes; anything shorter
            // is rejected.
            if (Payload.Length < 15 || Packet.RxCode != PacketCode.ReqUpgradeComplete)
            {
                Esn      = null;
                ImageTag = cliFile.ImageTagType.Unknown;;
                Version  = 0;
                return false;
            }

            ImageTag = Payload[index] == (byte)'B' ? cliFile.ImageTagType.Boot : cliFile.ImageTagType.Prog;     index++;
            Version  = ByteStream.ReadU32(Payload, index, false);                                               index += 4;
            // The ESN is every byte after the header, taken as is with no trimming.
            Esn      = m_ASCII.GetString(Payload, index, Payload.Length - index);

            return true;
        }

        /// <summary>
        /// The payload is only the ESN's ASCII bytes, with no length field or padding; the matching
        /// decoder rejects anything under 15 bytes.
        /// </summary>
        public static SPacketTx Encode_ReqCheckSerialNumberExists(string Esn)
        {
            byte[] Payload = new byte[Esn.Length];

            m_ASCII.GetBytes(Esn, 0, Esn.Length, Payload, 0);
            SPacketTx tx = new SPacketTx(PacketCode.ReqCheckSerialNumberExists, Payload, 0, Payload.Length);
            return tx;

        }

        public static bool Decode_ReqCheckSerialNumberExists(SPacketRx Packet, out string Esn)
        {
            byte[] Payload = Packet.Payload;

            if (Payload.Length < 15 ||  Packet.RxCode != PacketCode.ReqCheckSerialNumberExists)
            {
                Esn      = null;
                return false;
            }
            // Trim removes leading and trailing whitespace from the ESN; the three other ESN-only
            // decoders below follow the same pattern.
            Esn = m_ASCII.GetString(Payload, 0, Payload.Length).Trim();
            return true;

        }

        /// <summary>
        /// Same ESN-only layout as the check request; only the packet code differs, and that code
        /// is what lets a decoder tell the two apart.
        /// </summary>
        public static SPacketTx Encode_ReqSerialNumberCreated(string Esn)
        {
            byte[] Payload = new byte[Esn.Length];

            m_ASCII.GetBytes(Esn, 0, Esn.Length, Payload, 0);
            SPacketTx tx = new SPacketTx(PacketCode.ReqSerialNumberCreated, Payload, 0, Payload.Length);
            return tx;

        }

        public static bool Decode_ReqSerialNumberCreated(SPacketRx Packet, out string Esn)
        {
            byte[] Payload = Packet.Payload;

            if (Payload.Length < 15 ||  Packet.RxCode != PacketCode.ReqSerialNumberCreated)
            {
                Esn      = null;
                return false;
            }
            Esn = m_ASCII.GetString(Payload, 0, Payload.Length).Trim();
            return true;

        }

        public static SPacketTx Encode_ReqProgrammingInfo(string Esn)
        {
            byte[] Payload = new byte[Esn.Length];

            m_ASCII.GetBytes(Esn, 0, Esn.Length, Payload, 0);
            SPacketTx tx = new SPacketTx(PacketCode.ReqProgrammingInfo, Payload, 0, Payload.Length);
            return tx;

        }

        public static bool Decode_ReqProgrammingInfo(SPacketRx Packet, out string Esn)
        {
            byte[] Payload = Packet.Payload;

            if (Payload.Length < 15 ||  Packet.RxCode != PacketCode.ReqProgrammingInfo)
            {
                Esn      = null;
                return false;
            }
            Esn = m_ASCII.GetString(Payload, 0, Payload.Length).Trim();
            return true;

        }

        public static SPacketTx Encode_ReqMarkAsProgrammed(string Esn)
        {
            byte[] Payload = new byte[Esn.Length];

            m_ASCII.GetBytes(Esn, 0, Esn.Length, Payload, 0);
            SPacketTx tx = new SPacketTx(PacketCode.ReqMarkAsProgrammed, Payload, 0, Payload.Length);
            return tx;

        }

        public static bool Decode_ReqMarkAsProgrammed(SPacketRx Packet, out string Esn)
        {
            byte[] Payload = Packet.Payload;

            if (Payload.Length < 15 ||  Packet.RxCode != PacketCode.ReqMarkAsProgrammed)
            {
                Esn      = null;
                return false;
            }
            Esn = m_ASCII.GetString(Payload, 0, Payload.Length).Trim();
            return true;

        }

        /// <summary>
        /// The ESN occupies a 16-byte field at offset 0 and the log bytes follow from offset 16; a
        /// new array starts zeroed, so an ESN shorter than 16 characters leaves zero bytes as
        /// padding.
        /// </summary>
        public static SPacketTx Encode_ReqUploadNVLog(string Esn, ArraySegment<byte> NVLog)
        {
            byte[] Payload = new byte[16 + NVLog.Count];

            m_ASCII.GetBytes(Esn, 0, Esn.Length, Payload, 0);
            // Copies only the segment's window (Offset, Count) of the caller's array, not the
            // whole underlying array.
            Array.Copy(NVLog.Array, NVLog.Offset, Payload, 16, NVLog.Count);

            SPacketTx tx = new SPacketTx(PacketCode.ReqUploadNVLog, Payload, 0, Payload.Length);
            return tx;

        }

        public static bool Decode_ReqUploadNVLog(SPacketRx Packet, out string Esn, out ArraySegment<byte> NVLog)
        {
            byte[] Payload = Packet.Payload;

            // Sixteen bytes is the ESN field alone, so a packet with an empty log is still
            // accepted and yields a zero-length segment.
            if (Payload.Length < 16 || Packet.RxCode != PacketCode.ReqUploadNVLog)
            {
                Esn             = null;
                NVLog           = default(ArraySegment<byte>);
                return false;
            }
            // Zero padding from the encoder and surrounding whitespace are removed from the
            // returned string.
            Esn = m_ASCII.GetString(Payload, 0, 16).Trim('\0').Trim();
            // The segment refers to the received payload array itself, so later changes to that
            // array show through it.
            NVLog = new ArraySegment<byte>(Packet.Payload, 16, Payload.Length - 16);

            return true;
        }

        public static SPacketTx Encode_RspFirmwareVersion(uint Version)
        {
            byte[] Payload = new byte[4];

            ByteStream.Write(Payload, 0, Version, false);
            SPacketTx Tx = new SPacketTx(PacketCode.RspFirmwareVersion, Payload, 0, Payload.Length);

            return Tx;
        }

        /// <summary>
        /// Exactly four bytes are required; any other length fails.
        /// </summary>
        public static bool Decode_RspFirmwareVersion(SPacketRx Packet, out uint Version)
        {
            byte[] Payload = Packet.Payload;

            if (Payload.Length != 4 || Packet.RxCode != PacketCode.RspFirmwareVersion)
            {
                Version  = 0;
                return false;
            }

            Version = ByteStream.ReadU32(Payload, 0, false);
            return true;
        }

        /// <summary>
        /// The image array goes to SPacketTx whole, with no header of its own, so the payload is
        /// the raw image bytes.
        /// </summary>
        public static SPacketTx Encode_RspFirmwareImage(byte[] Image)
        {
            SPacketTx Tx = new SPacketTx(PacketCode.RspFirmwareImage, Image, 0, Image.Length);

            return Tx;
        }

        /// <summary>
        /// Only the code is checked; a payload of any length, including zero, is accepted, and the
        /// segment covers all of it.
        /// </summary>
        public static bool Decode_RspFirmwareImage(SPacketRx Packet, out ArraySegment<byte> Image)
        {
            if (Packet.RxCode != PacketCode.RspFirmwareImage)
            {
                Image = default(ArraySegment<byte>);
                return false;
            }

            Image = new ArraySegment<byte>(Packet.Payload);
            return true;
        }

        /// <summary>
        /// Fixed 74-byte layout: Esn at 0 (15 bytes), PAddr at 15, Hix at 19, Freq at 23, Spid at
        /// 27, Password at 31 (10 bytes), EncryptionKey at 41 (32 bytes) and the
        /// previously-programmed flag at 73.
        /// </summary>
        public static SPacketTx Encode_RspProgrammingInfo(DevProgrammingInfo DevInfo)
        {
            byte[] Payload = new byte[15 + 4 + 4 + 4 + 4 + 10 + 32 + 1];
            int i          = 0;

            // Each text field is written from the start of its slot and the rest of the slot stays
            // zero; the offset advances by the full slot width whatever the string's length.
            m_ASCII.GetBytes(DevInfo.Esn, 0, DevInfo.Esn.Length, Payload, 0);
            i += 15;

            ByteStream.Write(Payload, i, DevInfo.PAddr, false);
            i += 4;

            ByteStream.Write(Payload, i, DevInfo.Hix, false);
            i += 4;

            ByteStream.Write(Payload, i, DevInfo.Freq, false);
            i += 4;

            // Spid is stored as its bit pattern through the uint cast, and the decoder casts back
            // to int, so negative values survive the round trip.
            ByteStream.Write(Payload, i, (uint)DevInfo.Spid, false);
            i += 4;

            m_ASCII.GetBytes(DevInfo.Password, 0, DevInfo.Password.Length, Payload, i);
            i += 10;

            m_ASCII.GetBytes(DevInfo.EncryptionKey, 0, DevInfo.EncryptionKey.Length, Payload, i);
            i += 32;

            // The flag is one byte, 1 for true and 0 for false.
            ByteStream.Write(Payload, i, (byte)(DevInfo.PreviouslyProgrammed ? 1 : 0));
            i += 1;

            SPacketTx Tx = new SPacketTx(PacketCode.RspProgrammingInfo, Payload, 0, Payload.Length);
            return Tx;
        }

        public static bool Decode_RspProgrammingInfo(SPacketRx Packet, out DevProgrammingInfo DevInfo)
        {
            byte[] Payload = Packet.Payload;

            DevInfo = default(DevProgrammingInfo);
            // The length must be exactly 74 bytes, the sum of the slot widths in the encoder.
            if (Payload.Length != 15 + 4 + 4 + 4 + 4 + 10 + 32 + 1 || Packet.RxCode != PacketCode.RspProgrammingInfo)
            {
                DevInfo.Esn                 = null;
                DevInfo.PAddr               = 0;
                DevInfo.Hix                 = 0;
                DevInfo.Freq                = 0;
                DevInfo.Spid                = 0;
                DevInfo.Password            = null;
                DevInfo.EncryptionKey       = null;
                DevInfo.PreviouslyProgrammed= false;
                return false;
            }
            int i = 0;

            // Strings are read at their full slot width, so zero padding from the encoder stays in
            // the returned text, unlike the NV-log decoder, which trims it.
            DevInfo.Esn      = m_ASCII.GetString(Payload, i, 15);
            i += 15;

            DevInfo.PAddr    = ByteStream.ReadU32(Payload, i, false);
            i += 4;

            DevInfo.Hix      = ByteStream.ReadU32(Payload, i, false);
            i += 4;

            DevInfo.Freq     = ByteStream.ReadU32(Payload, i, false);
            i += 4;

            DevInfo.Spid     = (int)ByteStream.ReadU32(Payload, i, false);
            i += 4;

            DevInfo.Password = m_ASCII.GetString(Payload, i, 10);
            i += 10;

            DevInfo.EncryptionKey = m_ASCII.GetString(Payload, i, 32);
            i += 32;

            // Any nonzero byte reads as true.
            DevInfo.PreviouslyProgrammed = ByteStream.ReadU8(Payload, i) != 0;
            return true;
        }

        /// <summary>
        /// The result value goes in four bytes under code 0x8000; its meaning is left to the
        /// caller.
        /// </summary>
        public static SPacketTx Encode_RspResult(uint Result)
        {
            byte[] Payload = new byte[4];

            ByteStream.Write(Payload, 0, Result, false);
            SPacketTx Tx = new SPacketTx(PacketCode.RspResult, Payload, 0, Payload.Length);

            return Tx;
        }
        /// <summary>
        /// As with the firmware-version response, only an exact four-byte payload is accepted.
        /// </summary>
        public static bool Decode_RspResult(SPacketRx Packet, out uint Result)
        {
            byte[] Payload = Packet.Payload;

            if (Payload.Length != 4 || Packet.RxCode != PacketCode.RspResult)
            {
                Result  = 0;
                return false;
            }

            Result = ByteStream.ReadU32(Payload, 0, false);
            return true;
        }
    }
}
