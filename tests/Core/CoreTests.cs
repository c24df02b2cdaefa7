/*
 * Unit tests for the .cli firmware image reader, cliVersion's packing and printing, and the
 * DockServer frame and request/reply codecs. MakeImage builds a small valid image, which the image
 * test reads back and the firmware-image reply round trip carries as its payload. Carry pushes an
 * SPacketTx frame through SPacketRx a few bytes at a time, optionally tampered first, so every
 * codec test goes through the same split-read path. Each Packet test encodes a message, carries
 * it, decodes it and checks that the fields come back equal.
 */
using System;
using System.Collections.Generic;
using Qualara;
using Qualara.DockServer;
using Xunit;

namespace Qualara.Tests.Core
{
    public class CliImageTests
    {
        // A .cli image: magic, model, tag, version, one segment at 0x100, end marker, CRC last.
        internal static byte[] MakeImage(uint Model, string Tag, uint Version)
        {
            // The buffer is 276 bytes: a 256 byte header area, then the segment's address and
            // length words, its four data bytes, the end marker, and the last four bytes, at
            // 0x110, for the CRC.
            byte[] b = new byte[0x100 + 8 + 4 + 4 + 4];
            ByteStream.Write(b, 0, 0x5310F213u, false);
            ByteStream.Write(b, 4, Model, false);
            // Only the first four characters of Tag are written, each cast straight to a byte, so
            // Tag must be at least four long.
            for (int i = 0; i < 4; i++) b[8 + i] = (byte)Tag[i];
            ByteStream.Write(b, 12, Version, false);
            // Segment header: load address 0x2000 and a length of 4, which Next is expected to
            // report back.
            ByteStream.Write(b, 0x100, 0x2000u, false);
            ByteStream.Write(b, 0x104, 4u, false);
            ByteStream.Write(b, 0x108, 0xCAFEF00Du, false);
            // The all-ones word after the data ends the segment list; the test expects Next to
            // return null when it reaches it.
            ByteStream.Write(b, 0x10C, 0xFFFFFFFFu, false);
            // The CRC covers everything before the last four bytes, so it must be computed after
            // all other writes; any later change to those bytes makes Verify fail.
            crc32.appendCrc(b, 0, b.Length - 4);
            return b;
        }

        [Fact]
        public void GoodImagePassesAndCorruptImageFails()
        {
            byte[] b = MakeImage(11503, "BOOT", 0x1020007F);
            cliFile f = new cliFile(b);
            Assert.True(f.Verify());
            Assert.Equal(11503u, f.Model);
            Assert.Equal(cliFile.ImageTagType.Boot, f.ImageTag);
            Assert.Equal(0x1020007Fu, f.Version);
            // Rewind comes before Next so that the segment walk starts at the first segment.
            f.Rewind();
            cliFile.SegmentType s = f.Next();
            Assert.Equal(0x2000u, s.Address);
            Assert.Equal(4, s.Length);
            Assert.Null(f.Next());

            // Flips one bit in the segment's data, inside the CRC's range, so a fresh reader must
            // reject the image.
            b[0x109] ^= 0x40;
            Assert.False(new cliFile(b).Verify());
        }

        [Fact]
        public void VersionPacksParsesAndPrints()
        {
            // The assert ties 0x1020007F to version 1.2.3 as a full release with both flags off,
            // the same value the image test uses.
            Assert.Equal(0x1020007Fu, new cliVersion(1, 2, 3, cliVersion.ReleaseType.FullRelease, false, false).Value);
            Assert.Equal("1.2.3", new cliVersion(0x1020007F).GetText());
            // Lower-case release words parse and print back in upper case.
            Assert.Equal("2.5.17 BETA DEB", new cliVersion("2.5.17 beta deb").GetText());
            // An empty field between the dots makes the version invalid, and GetText then prints a
            // question mark.
            cliVersion bad = new cliVersion("1..5");
            Assert.False(bad.Valid);
            Assert.Equal("?", bad.GetText());
        }
    }

    public class DockServerFrameTests
    {
        // Sends a frame through SPacketTx's segments and reads it back with SPacketRx, a few bytes at a time.
        internal static SPacketRx Carry(SPacketTx Tx, Func<byte[], byte[]> Tamper = null)
        {
            // The frame comes out as a list of segments, which are joined into one byte sequence
            // as it would appear on the wire.
            List<byte> wire = new List<byte>();
            foreach (ArraySegment<byte> seg in Tx.StartTransmit())
                for (int i = 0; i < seg.Count; i++) wire.Add(seg.Array[seg.Offset + i]);
            byte[] bytes = Tamper == null ? wire.ToArray() : Tamper(wire.ToArray());
            SPacketRx Rx = new SPacketRx();
            int pos = 0;
            // StartReceive says how many more bytes the receiver wants; a zero-length request ends
            // the loop.
            for (ArraySegment<byte> want = Rx.StartReceive(); want.Count != 0; want = Rx.StartReceive())
            {
                // At most three bytes go in per call, and never more than are left, so headers and
                // payloads are split across reads.
                int n = Math.Min(3, Math.Min(want.Count, bytes.Length - pos));
                Array.Copy(bytes, pos, want.Array, want.Offset, n);
                pos += n;
                Rx.EndReceive((uint)n);
            }
            return Rx;
        }

        [Fact]
        public void FrameCarriesCodeAndPayloadAndRejectsBadMarkers()
        {
            SPacketRx Rx = Carry(Packet.Encode_RspFirmwareVersion(0x11223344));
            Assert.False(Rx.Failed);
            // 0x0200 is the code this reply travels under, and the payload is the version word
            // with its low byte first.
            Assert.Equal(0x0200u, Rx.RxCode);
            Assert.Equal(new byte[] { 0x44, 0x33, 0x22, 0x11 }, Rx.Payload);

            // Overwriting byte 0, byte 7 or the last byte with another value must each make the
            // receiver fail.
            Assert.True(Carry(Packet.Encode_RspResult(0), b => { b[0] = 0x7E; return b; }).Failed);
            Assert.True(Carry(Packet.Encode_RspResult(0), b => { b[7] = 0x7E; return b; }).Failed);
            Assert.True(Carry(Packet.Encode_RspResult(0), b => { b[b.Length - 1] = 0; return b; }).Failed);
            // A length over 1 MiB is refused before any payload is read.
            Assert.True(Carry(Packet.Encode_RspResult(0), b => { b[1] = 1; return b; }).Failed);
        }

        [Fact]
        public void EveryRequestAndReplyRoundTrips()
        {
            // A 15 character ESN, used by every request that carries one.
            const string Esn = "A1B2C3D4E5F6G7H";
            uint Model, Version, Result; cliFile.ImageTagType Tag; string Label, E;

            // Each line encodes a request, carries it through the split-read path, decodes it and
            // compares the fields as a tuple.
            Assert.True(Packet.Decode_ReqFirmwareVersion(Carry(Packet.Encode_ReqFirmwareVersion(1503, cliFile.ImageTagType.Boot, "release")), out Model, out Tag, out Label));
            Assert.Equal((1503u, cliFile.ImageTagType.Boot, "release"), (Model, Tag, Label));
            Assert.True(Packet.Decode_ReqFirmwareImage(Carry(Packet.Encode_ReqFirmwareImage(11503, cliFile.ImageTagType.Prog, 77)), out Model, out Tag, out Version));
            Assert.Equal((11503u, cliFile.ImageTagType.Prog, 77u), (Model, Tag, Version));
            Assert.True(Packet.Decode_ReqUpgradeComplete(Carry(Packet.Encode_ReqUpgradeComplete(Esn, cliFile.ImageTagType.Prog, 5)), out E, out Tag, out Version));
            Assert.Equal((Esn, cliFile.ImageTagType.Prog, 5u), (E, Tag, Version));
            Assert.True(Packet.Decode_ReqCheckSerialNumberExists(Carry(Packet.Encode_ReqCheckSerialNumberExists(Esn)), out E)); Assert.Equal(Esn, E);
            Assert.True(Packet.Decode_ReqSerialNumberCreated(Carry(Packet.Encode_ReqSerialNumberCreated(Esn)), out E)); Assert.Equal(Esn, E);
            Assert.True(Packet.Decode_ReqProgrammingInfo(Carry(Packet.Encode_ReqProgrammingInfo(Esn)), out E)); Assert.Equal(Esn, E);
            Assert.True(Packet.Decode_ReqMarkAsProgrammed(Carry(Packet.Encode_ReqMarkAsProgrammed(Esn)), out E)); Assert.Equal(Esn, E);
            ArraySegment<byte> Log;
            Assert.True(Packet.Decode_ReqUploadNVLog(Carry(Packet.Encode_ReqUploadNVLog(Esn, new ArraySegment<byte>(new byte[] { 9, 8, 7 }))), out E, out Log));
            Assert.Equal(Esn, E);
            Assert.Equal(new byte[] { 9, 8, 7 }, Log);

            Assert.True(Packet.Decode_RspFirmwareVersion(Carry(Packet.Encode_RspFirmwareVersion(0x1020007F)), out Version)); Assert.Equal(0x1020007Fu, Version);
            byte[] Image = CliImageTests.MakeImage(1503, "PROG", 3);
            ArraySegment<byte> Got;
            Assert.True(Packet.Decode_RspFirmwareImage(Carry(Packet.Encode_RspFirmwareImage(Image)), out Got)); Assert.Equal(Image, Got);
            // A result with the top bit set must come back intact as an unsigned word.
            Assert.True(Packet.Decode_RspResult(Carry(Packet.Encode_RspResult(0x80000004)), out Result)); Assert.Equal(0x80000004u, Result);
            // Spid is negative and Password and EncryptionKey are texts, so signed and string
            // fields are both checked; the Equal below needs the decoded copy to compare equal to
            // this one field by field.
            DevProgrammingInfo Info = new DevProgrammingInfo { Esn = Esn, PAddr = 1234567, Hix = 3, Freq = 929562500, Spid = -2, Password = "1111111111", EncryptionKey = "00112233445566778899AABBCCDDEEFF", PreviouslyProgrammed = true };
            DevProgrammingInfo Back;
            Assert.True(Packet.Decode_RspProgrammingInfo(Carry(Packet.Encode_RspProgrammingInfo(Info)), out Back));
            Assert.Equal(Info, Back);

            // A reply under another code is not taken for the one asked.
            Assert.False(Packet.Decode_RspResult(Carry(Packet.Encode_RspFirmwareVersion(1)), out Result));
        }
    }
}
