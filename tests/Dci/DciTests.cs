/*
 * Unit tests for the DCI packet layer and transaction classes, played from both ends of the link.
 * Requests go host to device: a transaction's GenReqPacket builds the packet, Receive splits its
 * bytes back into packets, and a fresh PDU of the expected type decodes it. Replies and events go
 * device to host: DeviceSend encodes, stamps and checks a PDU, and the transaction's Respond
 * routes it to Complete or Fail, which the Tran subclasses record. Every packet buffer is sized
 * 4352, the same figure passed as the maximum to GenReqPacket.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Qualara.dci;
using Xunit;

namespace Qualara.Tests.Dci
{
    public class DciTests
    {
        // A transaction as dciAutoUpdate subclasses them; it records how it ended.
        class Tran : dciTran_General
        {
            /// <summary>
            /// Rsp is set only by Complete and Failed only by Fail, so a test can tell which path
            /// Respond took; both stay null until then.
            /// </summary>
            public dciPdu_RspGeneral Rsp;
            public dciTranResultType? Failed;
            public Tran(dciPdu Pdu) : base(Pdu) { }
            protected override void Complete(dciPdu_RspGeneral Pdu) { Rsp = Pdu; }
            protected override void Fail(dciTranResultType Result) { Failed = Result; }
        }
        /// <summary>
        /// Unlike Tran, this class and DirTran throw from Fail, so any failure surfaces as an
        /// exception in the test.
        /// </summary>
        class StartTran : dciTran_StartSession
        {
            public dciPdu_RspStartSession Rsp;
            public StartTran(dciPdu_ReqStartSession Pdu) : base(Pdu) { }
            protected override void Complete(dciPdu_RspStartSession Pdu) { Rsp = Pdu; }
            protected override void Fail(dciTranResultType Result) { throw new Exception(Result.ToString()); }
        }
        class DirTran : dciTran_ReadDir
        {
            public dciPdu_RspReadDir Rsp;
            public DirTran(dciPdu_ReqReadDir Pdu) : base(Pdu) { }
            protected override void Complete(dciPdu_RspReadDir Pdu) { Rsp = Pdu; }
            protected override void Fail(dciTranResultType Result) { throw new Exception(Result.ToString()); }
        }

        static byte[] Bytes(dciPacket p)
        {
            // Only the first Length bytes are the packet; the rest of Data is spare capacity.
            byte[] b = new byte[p.Length];
            Array.Copy(p.Data, b, p.Length);
            return b;
        }

        // What the device end sends: the PDU encoded, stamped and checked.
        static byte[] DeviceSend(dciPdu Pdu, byte SeqN)
        {
            // Encode fills the PDU into the packet; the sequence number is set next and AddCheck
            // runs last, once every field is in place.
            dciPacket p = new dciPacket(4352);
            Pdu.Encode(p);
            p.SeqN = SeqN;
            p.AddCheck();
            return Bytes(p);
        }

        // Feeds the bytes to ReadBytes a few at a time, as the port delivers them, and returns the
        // packets completed.
        static List<dciPacket> Receive(byte[] b, int Chunk = 5)
        {
            List<dciPacket> got = new List<dciPacket>();
            MemoryStream s = new MemoryStream(b);
            // ReadBytes returns true once it has completed a packet; until then the bytes read so
            // far are held in p between calls.
            dciPacket p = new dciPacket(4352);
            while (s.Position < s.Length)
            {
                // Each call is offered at most Chunk bytes, or whatever is left: 12 bytes with
                // Chunk 5 go in as 5, 5 and 2.
                if (p.ReadBytes(s, (int)Math.Min(Chunk, s.Length - s.Position)))
                {
                    // The finished packet is kept, so a new one is made for the next bytes; a
                    // partial packet left when the stream ends is dropped.
                    got.Add(p);
                    p = new dciPacket(4352);
                }
            }
            return got;
        }

        static dciPacket One(byte[] b)
        {
            List<dciPacket> got = Receive(b);
            // Exactly one packet must come out, so a packet that is lost, or extra output, fails
            // here.
            Assert.Single(got);
            return got[0];
        }

        // The host sends a request the way dciProxy does; the device end decodes it.
        static T HostToDevice<T>(dciPdu Req, T Decoded) where T : dciPdu
        {
            // GenReqPacket is given sequence number 7 and session 0x3F2E1B01, which the asserts
            // below must find again after the trip.
            dciPacket p = One(Bytes(new Tran(Req).GenReqPacket(7, 0x3F2E1B01, 4352)));
            Assert.Equal(7, p.SeqN);
            Decoded.Decode(p);
            Assert.Equal(0x3F2E1B01u, Decoded.Session);
            return Decoded;
        }

        [Fact]
        public void Requests_HostToDevice()
        {
            // The password text must come back unchanged.
            Assert.Equal("1111111111", HostToDevice(new dciPdu_ReqStartSession { Pw = "1111111111" }, new dciPdu_ReqStartSession()).Pw);
            HostToDevice(new dciPdu_ReqReadDir(), new dciPdu_ReqReadDir());

            Assert.Equal(0x1001, HostToDevice(new dciPdu_ReqExecuteFile { File = 0x1001 }, new dciPdu_ReqExecuteFile()).File);
            Assert.Equal(0x2001, HostToDevice(new dciPdu_ReqEraseFile { File = 0x2001 }, new dciPdu_ReqEraseFile()).File);
            Assert.Equal(0x3001, HostToDevice(new dciPdu_ReqFlushFile { File = 0x3001 }, new dciPdu_ReqFlushFile()).File);
            Assert.Equal(0x2001, HostToDevice(new dciPdu_ReqValidateFile { File = 0x2001 }, new dciPdu_ReqValidateFile()).File);
            Assert.Equal(0x4201, HostToDevice(new dciPdu_ReqStartStream { File = 0x4201 }, new dciPdu_ReqStartStream()).File);
            Assert.Equal(0x4201, HostToDevice(new dciPdu_ReqStopStream { File = 0x4201 }, new dciPdu_ReqStopStream()).File);
            // A request decoded as another one is refused.
            Assert.Throws<InvalidDataException>(() => HostToDevice(new dciPdu_ReqEraseFile(), new dciPdu_ReqFlushFile()));

            // 65535 is the largest ushort length and 0x12345 needs more than 16 bits, so narrowing
            // either field would fail the assert.
            dciPdu_ReqReadData rd = HostToDevice(new dciPdu_ReqReadData { File = 0x4002, Offset = 0x12345, Length = 65535 }, new dciPdu_ReqReadData());
            Assert.Equal(new object[] { (ushort)0x4002, 0x12345u, (ushort)65535 }, new object[] { rd.File, rd.Offset, rd.Length });

            // A full 4096 byte image chunk taken from inside its segment, as WriteChunk sends it.
            byte[] image = new byte[5000];
            // A fixed seed keeps the random image the same on every run.
            new Random(3).NextBytes(image);
            dciPdu_ReqWriteData w = new dciPdu_ReqWriteData { File = 0x2001, Offset = 0x08004000 };
            // Takes bytes 900 to 4995 of the 5000 byte buffer, so the source offset must be
            // honoured as well as the count.
            w.SetData(image, 900, 4096);
            dciPdu_ReqWriteData wd = HostToDevice(w, new dciPdu_ReqWriteData());
            Assert.Equal(new object[] { (ushort)0x2001, 0x08004000u }, new object[] { wd.File, wd.Offset });
            Assert.Equal(image.Skip(900).Take(4096).ToArray(), wd.Data.Value.ToArray());

            w = new dciPdu_ReqWriteData { File = 0x3001 };
            // A text written into a 16 byte field: the test expects all 16 bytes to be sent and
            // ReadString to give back only the text.
            w.SetData("A1B2C3", 16);
            wd = HostToDevice(w, new dciPdu_ReqWriteData());
            Assert.Equal(16, wd.Data.Value.Count);
            Assert.Equal("A1B2C3", ByteStream.ReadString(wd.Data.Value.Array, wd.Data.Value.Offset, 16));
        }

        [Fact]
        public void Responses_DeviceToHost()
        {
            // StartSession: a 32 bit product and the exec file entry after the fixed fields.
            StartTran st = new StartTran(new dciPdu_ReqStartSession { Pw = "1111111111" });
            // The request must be generated before Respond is called, and the reply is stamped
            // with the same sequence number, 255.
            st.GenReqPacket(255, 1, 4352);
            // UserAccess_Factory must equal 4 for the assert below, and Product uses more than 16
            // bits, so all 32 must be kept.
            dciPdu_RspStartSession rs = new dciPdu_RspStartSession { UserAccess = dciPdu_RspStartSession.UserAccess_Factory, Product = 0x00012CEF, Version = 0x10100E60, PduMax = 4352, Session = 1 };
            rs.ExecFile.File = 0x1001;
            rs.ExecFile.Version = 0x10100E5F;
            st.Respond(One(DeviceSend(rs, 255)));
            Assert.Equal(new object[] { (byte)4, 0x00012CEFu, 0x10100E60u, (ushort)4352, (ushort)0x1001, 0x10100E5Fu },
                new object[] { st.Rsp.UserAccess, st.Rsp.Product, st.Rsp.Version, st.Rsp.PduMax, st.Rsp.ExecFile.File, st.Rsp.ExecFile.Version });

            // ReadDir: the entries with their flags and full versions.
            DirTran dt = new DirTran(new dciPdu_ReqReadDir());
            dt.GenReqPacket(0, 1, 4352);
            // Each entry sets a different flag, so the asserts catch the two flags being swapped
            // or tied to the wrong entry.
            dciPdu_RspReadDir rd = new dciPdu_RspReadDir { Info = new[] {
                new Qualara.dci.FileInfo { File = 0x1001, Version = 0x10100E5F, FlagInvalid = true },
                new Qualara.dci.FileInfo { File = 0x2001, Version = 0x20010203, FlagNotReady = true } } };
            dt.Respond(One(DeviceSend(rd, 0)));
            Assert.Equal(2, dt.Rsp.Info.Length);
            Qualara.dci.FileInfo boot = dt.Rsp.FindEntry(0x1001), prog = dt.Rsp.FindEntry(0x2001);
            Assert.Equal(new object[] { 0x10100E5Fu, false, true, 0x20010203u, true, false },
                new object[] { boot.Version, boot.FlagNotReady, boot.FlagInvalid, prog.Version, prog.FlagNotReady, prog.FlagInvalid });

            // General: the 16 byte ESN read, answered with its data.
            Tran t = new Tran(new dciPdu_ReqReadData { File = 0x3001, Length = 0x10 });
            t.GenReqPacket(1, 1, 4352);
            byte[] esn = new byte[16];
            for (int i = 0; i < 16; i++) esn[i] = 0xFF;
            // The reply code is the request's opcode with the top bit set, which Respond takes as
            // this request's answer; the data is 16 bytes of 0xFF.
            t.Respond(One(DeviceSend(new dciPdu_RspGeneral(dciPdu_ReqReadData.OpCode | 0x80) { Data = new ArraySegment<byte>(esn) }, 1)));
            Assert.Null(t.Failed);
            Assert.Equal(0, t.Rsp.Result);
            Assert.Equal(esn, t.Rsp.Data.Value.ToArray());

            // Events, decoded as dciProxy dispatches them.
            dciPacket ev = One(DeviceSend(new dciPdu_EvtFileStreamData { File = 0x4201, Data = new ArraySegment<byte>(esn, 0, 5) }, 254));
            // Events use sequence number 254 and are checked by opcode, with no transaction
            // involved.
            Assert.Equal(new object[] { (byte)254, dciPdu_EvtFileStreamData.OpCode }, new object[] { ev.SeqN, ev.PduOpCode });
            dciPdu_EvtFileStreamData fs = new dciPdu_EvtFileStreamData(ev);
            Assert.Equal(0x4201, fs.File);
            Assert.Equal(5, fs.Data.Value.Count);
            // An event with no data decodes with Data null, not as an empty segment.
            Assert.Null(new dciPdu_EvtFileStreamData(One(DeviceSend(new dciPdu_EvtFileStreamData { File = 0x4201 }, 254))).Data);
            ev = One(DeviceSend(new dciPdu_EvtTargetAlive { Session = 0 }, 254));
            Assert.Equal(dciPdu_EvtTargetAlive.OpCode, ev.PduOpCode);
            Assert.Equal(0u, new dciPdu_EvtTargetAlive(ev).Session);
        }

        [Fact]
        public void Transaction_DeviceErrorsAndTimeout()
        {
            // Each run sends a ReadData request with sequence number 3 and answers it with the
            // given reply; the null Rsp check holds that no error reply reaches Complete.
            Func<dciPdu, dciTranResultType?> run = Rsp =>
            {
                Tran t = new Tran(new dciPdu_ReqReadData { File = 0x4002 });
                t.GenReqPacket(3, 1, 4352);
                t.Respond(One(DeviceSend(Rsp, 3)));
                Assert.Null(t.Rsp);
                return t.Failed;
            };
            // The device's result codes, as dciAutoUpdate tells them apart.
            Assert.Equal(dciTranResultType.EndofFile, run(new dciPdu_RspGeneral(0x87) { Result = (byte)dciTranResultType.EndofFile }));
            Assert.Equal(dciTranResultType.FileNotFound, run(new dciPdu_RspGeneral(0x87) { Result = (byte)dciTranResultType.FileNotFound }));
            // A result number with no named value, such as 200, comes out as UnknownError.
            Assert.Equal(dciTranResultType.UnknownError, run(new dciPdu_RspGeneral(0x87) { Result = 200 }));
            // A response to another request.
            Assert.Equal(dciTranResultType.ProtocolViolation, run(new dciPdu_RspGeneral(0x88)));
            // A typed response refused with an error carries no payload.
            StartTran st = new StartTran(new dciPdu_ReqStartSession());
            st.GenReqPacket(255, 1, 4352);
            // Fail throws a plain Exception, so this expects the BadPassword refusal to reach Fail
            // and not Complete.
            Assert.Throws<Exception>(() => st.Respond(One(DeviceSend(new dciPdu_RspGeneral(0x81) { Result = (byte)dciTranResultType.BadPassword }, 255))));

            // No answer: the proxy gives up after its retries.
            Tran to = new Tran(new dciPdu_ReqFlushFile());
            to.GenReqPacket(4, 1, 4352);
            // Respond called with a result instead of a packet hands that result straight to Fail.
            to.Respond(dciTranResultType.Timeout);
            Assert.Equal(dciTranResultType.Timeout, to.Failed);
        }

        [Fact]
        public void ReadBytes_DropsNoiseAndBadPackets()
        {
            byte[] a = DeviceSend(new dciPdu_EvtTargetAlive { Session = 5 }, 254);
            byte[] bad = (byte[])a.Clone();
            // One flipped bit inside the packet must make its check fail, so the packet is
            // dropped.
            bad[13] ^= 0x40;
            // The 300 byte payload spans several 64 byte reads.
            byte[] b = DeviceSend(new dciPdu_EvtFileStreamData { File = 0x4201, Data = new ArraySegment<byte>(new byte[300]) }, 254);
            // Noise, a packet with a bad check, a good one and a second one straight after it.
            List<byte> line = new List<byte> { 0x00, 0x13, 0x7E, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };
            line.AddRange(bad);
            line.AddRange(a);
            line.AddRange(b);
            // With 64 byte chunks, packet boundaries fall in the middle of reads.
            List<dciPacket> got = Receive(line.ToArray(), 64);
            // Only the good packet and the one after it come out, in that order; the noise and the
            // bad packet yield nothing.
            Assert.Equal(2, got.Count);
            Assert.Equal(5u, new dciPdu_EvtTargetAlive(got[0]).Session);
            Assert.Equal(300, new dciPdu_EvtFileStreamData(got[1]).Data.Value.Count);
        }
    }
}
