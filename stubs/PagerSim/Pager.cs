// Stand-in for an M1503 pager sitting in a dock: it answers the dci requests that DockMan's
// dciAutoUpdate sends, with DockMan's own Qualara.dci packet and PDU classes, on a pty whose
// slave end is the dock's port path.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using Qualara;
using Qualara.dci;
using FileInfo = Qualara.dci.FileInfo;

namespace PagerSim
{
    /// <summary>
    /// One file of the pager. Data starts at device offset Base; images (0x1001, 0x2001) take
    /// writes only after an erase, and a validate takes their version from the image header.
    /// </summary>
    public class PagerFile
    {
        public uint Base;
        public List<byte> Data = new List<byte>();
        public uint Version;
        public bool NotReady;
        public bool Invalid;
        public bool Erased;

        public PagerFile(byte[] Init)
        {
            if (Init != null)
                Data.AddRange(Init);
        }
    }

    public class Pager : IDisposable
    {
        public const ushort Boot = 0x1001, App = 0x2001;

        public uint Model = 1503;
        public ushort Exec = App;
        public uint Session;
        public Dictionary<ushort, PagerFile> Files = new Dictionary<ushort, PagerFile>();
        /// <summary>
        /// Message rows (from, subject, body) that the 0x4201 stream sends.
        /// </summary>
        public List<string[]> Messages = new List<string[]>();
        /// <summary>
        /// Requests on FailFile are answered with the error FailResult; 0xFF means no answer.
        /// </summary>
        public ushort FailFile;
        public byte FailResult;
        public event Action<string> Log;

        private Pty m_Pty;
        private bool m_Docked;
        private bool m_Stop;
        private int m_Sent;
        private Thread m_Thread;
        private Timer m_Alive;
        private object m_Lock = new object();

        /// <summary>
        /// The starting state, as key=value settings (see Program.cs).
        /// </summary>
        public Pager(IEnumerable<string> Settings)
        {
            string esn = null, fakeEsn = null;
            int nvlog = 0;
            Files[Boot] = new PagerFile(null) { Version = 0x10100E60 };
            Files[App] = new PagerFile(null) { Version = 0x01000000 };
            foreach (string line in Settings)
            {
                int eq = line.IndexOf('=');
                if (eq < 0)
                    continue;
                string key = line.Substring(0, eq).Trim(), value = line.Substring(eq + 1).Trim();
                switch (key)
                {
                    case "model": Model = uint.Parse(value); break;
                    case "exec": Exec = value == "boot" ? Boot : App; break;
                    case "boot": Files[Boot].Version = Hex(value); break;
                    case "app": Files[App].Version = Hex(value); break;
                    case "bootflags": Files[Boot].Invalid = value == "invalid"; Files[Boot].NotReady = value == "notready"; break;
                    case "appflags": Files[App].Invalid = value == "invalid"; Files[App].NotReady = value == "notready"; break;
                    case "esn": esn = value; break;
                    case "falseesn": fakeEsn = value; break;
                    case "nvlog": nvlog = int.Parse(value); break;
                    case "message": Messages.Add(value.Split('|')); break;
                    case "fail": FailFile = (ushort)Hex(value.Split(':')[0]); FailResult = value.EndsWith(":none") ? (byte)0xFF : byte.Parse(value.Split(':')[1]); break;
                }
            }
            byte[] b = new byte[16];
            for (int i = 0; i < 16; i++)
                b[i] = 0xFF;
            if (!string.IsNullOrEmpty(esn))
                b = Field(esn, 16);
            Files[0x3001] = new PagerFile(b);
            byte[] hw = new byte[4096];
            if (fakeEsn != null)
            {
                Files[0x3000] = new PagerFile(Field(fakeEsn, 16));
                Array.Copy(Field(fakeEsn, 17), 0, hw, 0x16, 17);
            }
            Files[0x3003] = new PagerFile(hw);
            byte[] log = new byte[nvlog];
            for (int i = 0; i < nvlog; i++)
                log[i] = (byte)i;
            Files[0x4002] = new PagerFile(log);
            Files[0x4010] = new PagerFile(new byte[1024]);
            Files[0x4013] = new PagerFile(null);
            Files[0x4020] = new PagerFile(null);
            Files[0x4100] = new PagerFile(null);
            Files[0x4200] = new PagerFile(new byte[2]);
            Files[0x4201] = new PagerFile(null);
        }

        static uint Hex(string s)
        {
            return Convert.ToUInt32(s.StartsWith("0x") ? s.Substring(2) : s, 16);
        }

        static byte[] Field(string Text, int Length)
        {
            byte[] b = new byte[Length];
            ByteStream.Write(b, 0, Text, Length);
            return b;
        }

        public string Text(ushort File)
        {
            byte[] b = Files[File].Data.ToArray();
            return Encoding.ASCII.GetString(b).TrimEnd('\0');
        }

        void Say(string s)
        {
            if (Log != null)
                Log(s);
        }

        /// <summary>
        /// Opens the pty (the dock's port at Link), docks, and starts answering.
        /// </summary>
        public void Start(string Link)
        {
            m_Pty = new Pty(Link);
            Say("port " + Link + " -> " + m_Pty.SlavePath);
            m_Thread = new Thread(ReadLoop) { IsBackground = true, Name = "pager" };
            m_Thread.Start();
            m_Alive = new Timer(delegate { SendAlive(); }, null, 500, 1000);
            Dock(true);
        }

        /// <summary>
        /// Docking shows DSR on the port; a pager put into the dock starts without a session.
        /// </summary>
        public void Dock(bool Docked)
        {
            lock (m_Lock)
            {
                m_Docked = Docked;
                Session = 0;
                m_Pty.Docked = Docked;
            }
            Say(Docked ? "docked" : "undocked");
        }

        /// <summary>
        /// Closes the master end: the port is gone, as when the dock is unplugged.
        /// </summary>
        public void Dispose()
        {
            m_Stop = true;
            if (m_Alive != null)
                m_Alive.Dispose();
            if (m_Thread != null)
                m_Thread.Join();
            if (m_Pty != null)
                m_Pty.Dispose();
            m_Pty = null;
        }

        void SendAlive()
        {
            lock (m_Lock)
            {
                if (m_Docked && !m_Stop)
                    Send(new dciPdu_EvtTargetAlive() { Session = Session }, 254);
            }
        }

        void Send(dciPdu Pdu, byte SeqN)
        {
            dciPacket p = new dciPacket(4352);
            Pdu.Encode(p);
            p.SeqN = SeqN;
            p.AddCheck();
            m_Pty.Master.Write(p.Data, 0, p.Length);
            m_Pty.Master.Flush();
        }

        void ReadLoop()
        {
            dciPacket rx = new dciPacket(4352);
            while (!m_Stop)
            {
                int n = m_Pty.WaitInput(100);
                if (n > 0 && rx.ReadBytes(m_Pty.Master, n))
                {
                    lock (m_Lock)
                    {
                        if (m_Docked)
                            Answer(rx);
                    }
                    rx = new dciPacket(4352);
                }
            }
        }

        /// <summary>
        /// Decodes one request and sends its response, or an error result.
        /// </summary>
        void Answer(dciPacket Rx)
        {
            byte op = Rx.PduOpCode;
            byte seq = Rx.SeqN;
            dciPdu rsp;
            Action after = null;
            try
            {
                switch (op)
                {
                    case dciPdu_ReqStartSession.OpCode:
                        {
                            dciPdu_ReqStartSession req = new dciPdu_ReqStartSession();
                            req.Decode(Rx);
                            if (req.Pw != "1111111111")
                                throw new PagerError(dciTranResultType.BadPassword);
                            Session = req.Session;
                            dciPdu_RspStartSession r = new dciPdu_RspStartSession();
                            r.Product = Model;
                            r.Version = Files[Exec].Version;
                            r.PduMax = 4352;
                            r.UserAccess = dciPdu_RspStartSession.UserAccess_Release;
                            r.ExecFile = Info(Exec);
                            rsp = r;
                            Say("session " + Session.ToString("X8") + " in " + Exec.ToString("X4"));
                            break;
                        }
                    case dciPdu_ReqReadDir.OpCode:
                        {
                            new dciPdu_ReqReadDir().Decode(Rx);
                            CheckSession(Rx);
                            List<FileInfo> list = new List<FileInfo>();
                            foreach (ushort f in Files.Keys)
                                list.Add(Info(f));
                            rsp = new dciPdu_RspReadDir() { Info = list.ToArray() };
                            break;
                        }
                    case dciPdu_ReqReadData.OpCode:
                        {
                            dciPdu_ReqReadData req = new dciPdu_ReqReadData();
                            req.Decode(Rx);
                            PagerFile f = Find(Rx, req.File);
                            int at = (int)(req.Offset - f.Base);
                            if (req.Offset < f.Base || at >= f.Data.Count)
                                throw new PagerError(dciTranResultType.EndofFile);
                            int count = Math.Min(Math.Min((int)req.Length, 4096), f.Data.Count - at);
                            rsp = General(op, f.Data.GetRange(at, count).ToArray());
                            break;
                        }
                    case dciPdu_ReqWriteData.OpCode:
                        {
                            dciPdu_ReqWriteData req = new dciPdu_ReqWriteData();
                            req.Decode(Rx);
                            PagerFile f = Find(Rx, req.File);
                            bool image = req.File == Boot || req.File == App;
                            if (image && !f.Erased)
                                throw new PagerError(dciTranResultType.FileNotErased);
                            if (image && f.Data.Count == 0)
                                f.Base = req.Offset;
                            int at = (int)(req.Offset - f.Base);
                            ArraySegment<byte> d = req.Data ?? new ArraySegment<byte>(new byte[0]);
                            while (f.Data.Count < at + d.Count)
                                f.Data.Add(0xFF);
                            for (int i = 0; i < d.Count; i++)
                                f.Data[at + i] = d.Array[d.Offset + i];
                            if (req.File == 0x4200)
                                Say("LED " + (Qualara.m1503.Diagnostic.LedColor)f.Data[1]);
                            else if (!image)
                                Say("wrote " + req.File.ToString("X4") + ", " + d.Count + " bytes");
                            rsp = General(op, null);
                            break;
                        }
                    case dciPdu_ReqEraseFile.OpCode:
                        {
                            dciPdu_ReqEraseFile req = new dciPdu_ReqEraseFile();
                            req.Decode(Rx);
                            PagerFile f = Find(Rx, req.File);
                            f.Data.Clear();
                            f.Base = 0;
                            if (req.File == Boot || req.File == App)
                            {
                                f.Erased = true;
                                f.Invalid = true;
                            }
                            Say("erased " + req.File.ToString("X4"));
                            rsp = General(op, null);
                            break;
                        }
                    case dciPdu_ReqFlushFile.OpCode:
                        {
                            dciPdu_ReqFlushFile req = new dciPdu_ReqFlushFile();
                            req.Decode(Rx);
                            Find(Rx, req.File);
                            if (req.File == 0x3001)
                                Say("ESN " + Text(0x3001));
                            rsp = General(op, null);
                            break;
                        }
                    case dciPdu_ReqValidateFile.OpCode:
                        {
                            dciPdu_ReqValidateFile req = new dciPdu_ReqValidateFile();
                            req.Decode(Rx);
                            PagerFile f = Find(Rx, req.File);
                            if (req.File == Boot || req.File == App)
                            {
                                // An image needs at least 16 bytes; its version is the word at 12,
                                // where a cli file's header carries it.
                                byte[] d = f.Data.ToArray();
                                f.Erased = false;
                                if (d.Length < 16)
                                    throw new PagerError(dciTranResultType.ValidationFail);
                                f.Version = ByteStream.ReadU32(d, 12, false);
                                f.Invalid = false;
                                Say("validated " + req.File.ToString("X4") + " version " + f.Version.ToString("X8"));
                            }
                            rsp = General(op, null);
                            break;
                        }
                    case dciPdu_ReqExecuteFile.OpCode:
                        {
                            dciPdu_ReqExecuteFile req = new dciPdu_ReqExecuteFile();
                            req.Decode(Rx);
                            PagerFile f = Find(Rx, req.File);
                            if (f.Invalid)
                                throw new PagerError(dciTranResultType.DataInvalid);
                            rsp = General(op, null);
                            ushort file = req.File;
                            // The pager restarts into the file: no session until the next start.
                            after = delegate
                            {
                                Thread.Sleep(100);
                                lock (m_Lock)
                                {
                                    Exec = file;
                                    Session = 0;
                                }
                                Say("running " + file.ToString("X4"));
                            };
                            break;
                        }
                    case dciPdu_ReqStartStream.OpCode:
                    case dciPdu_ReqStopStream.OpCode:
                        {
                            dciPdu_TypeB req = new dciPdu_TypeB(op);
                            req.Decode(Rx);
                            Find(Rx, req.File);
                            rsp = General(op, null);
                            if (op == dciPdu_ReqStartStream.OpCode && req.File == 0x4201)
                                after = StreamMessages;
                            break;
                        }
                    default:
                        throw new PagerError(dciTranResultType.IllegalFileOp);
                }
            }
            catch (PagerError e)
            {
                if (e.Result == (dciTranResultType)0xFF)
                    return;
                Say("answer " + op.ToString("X2") + ": " + e.Result);
                rsp = new dciPdu_RspGeneral((byte)(op | 0x80)) { Result = (byte)e.Result };
            }
            catch (InvalidDataException)
            {
                rsp = new dciPdu_RspGeneral((byte)(op | 0x80)) { Result = (byte)dciTranResultType.ProtocolViolation };
            }
            rsp.Session = Session;
            Send(rsp, seq);
            if (after != null)
                ThreadPool.QueueUserWorkItem(delegate { after(); });
        }

        void StreamMessages()
        {
            lock (m_Lock)
            {
                for (; m_Sent < Messages.Count && m_Docked; m_Sent++)
                {
                    string[] m = Messages[m_Sent];
                    byte[] body = Encoding.ASCII.GetBytes(m.Length > 2 ? m[2] : "");
                    byte[] row = new byte[96 + body.Length + 1];
                    ByteStream.Write(row, 0, (uint)0x0C00, false);
                    ByteStream.Write(row, 4, (uint)0x41, false);
                    row[8] = (byte)Qualara.m1503.dci1503_MsgDb_RxMsgRow.MsgType.Text;
                    row[9] = (byte)m_Sent;
                    ByteStream.Write(row, 12, (ushort)(body.Length + 1), false);
                    ByteStream.Write(row, 16, (uint)(m_Sent + 1), false);
                    ByteStream.Write(row, 24, (uint)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds, false);
                    ByteStream.Write(row, 32, m[0], 31);
                    if (m.Length > 1)
                        ByteStream.Write(row, 64, m[1], 31);
                    Array.Copy(body, 0, row, 96, body.Length);
                    Send(new dciPdu_EvtFileStreamData() { File = 0x4201, Data = new ArraySegment<byte>(row), Session = Session }, 254);
                    Say("message " + m[0]);
                }
            }
        }

        FileInfo Info(ushort File)
        {
            PagerFile f = Files[File];
            return new FileInfo() { File = File, Version = f.Version, FlagNotReady = f.NotReady, FlagInvalid = f.Invalid };
        }

        void CheckSession(dciPacket Rx)
        {
            if (ByteStream.ReadU32(Rx.Data, 12, false) != Session || Session == 0)
                throw new PagerError(dciTranResultType.SessionMismatch);
        }

        PagerFile Find(dciPacket Rx, ushort File)
        {
            CheckSession(Rx);
            if (File == FailFile && FailFile != 0)
                throw new PagerError((dciTranResultType)FailResult);
            PagerFile f;
            if (!Files.TryGetValue(File, out f))
                throw new PagerError(dciTranResultType.FileNotFound);
            return f;
        }

        dciPdu General(byte Op, byte[] Data)
        {
            return new dciPdu_RspGeneral((byte)(Op | 0x80)) { Data = Data == null ? (ArraySegment<byte>?)null : new ArraySegment<byte>(Data) };
        }

        class PagerError : Exception
        {
            public dciTranResultType Result;
            public PagerError(dciTranResultType Result) { this.Result = Result; }
        }
    }
}
