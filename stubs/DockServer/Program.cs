// Stand-in for the dock server that DockMan's DockClient talks to; the real server cannot be had.
// It speaks the SPacketRx/SPacketTx frame and uses Packet's own server-side decoders and encoders.
//
//   DockServer.exe <port> <data folder>
//   DockServer.exe mkimage <file.cli> <model> <BOOT|PROG> <version, e.g. 1.2.3>
//
// The data folder holds:
//   images/<label>/*.cli  images served by model, tag and version; the highest version under the
//                         requested label is the current one
//   proginfo.txt          programming info, one ESN a line: Esn PAddr Hix Freq Spid Password Key
//   esn.txt               ESN records kept by the server, one event a line: Esn created|programmed|updated ...
//   nvlog/                uploaded NV logs, <Esn>.bin (each upload appended)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Qualara;
using Qualara.DockServer;

namespace DockServerStandIn
{
    static class Program
    {
        static string m_Folder;
        static readonly object m_Lock = new object();

        static int Main(string[] Args)
        {
            if (Args.Length == 5 && Args[0] == "mkimage")
                return MakeImage(Args[1], uint.Parse(Args[2]), Args[3], new cliVersion(Args[4]).Value);
            if (Args.Length != 2)
            {
                Console.Error.WriteLine("usage: DockServer.exe <port> <data folder> | mkimage <file.cli> <model> <BOOT|PROG> <version>");
                return 2;
            }
            m_Folder = Path.GetFullPath(Args[1]);
            TcpListener Listener = new TcpListener(IPAddress.Loopback, int.Parse(Args[0]));
            Listener.Start();
            Console.WriteLine("DockServer listening on 127.0.0.1:" + Args[0] + ", data in " + m_Folder);
            while (true)
            {
                TcpClient Client = Listener.AcceptTcpClient();
                new Thread(() => Serve(Client)) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// One request, one reply, on a connection the client closes; a broken frame ends it.
        /// </summary>
        static void Serve(TcpClient Client)
        {
            using (Client)
            using (NetworkStream Stream = Client.GetStream())
            {
                try
                {
                    while (true)
                    {
                        SPacketRx Rx = new SPacketRx();
                        for (ArraySegment<byte> Seg = Rx.StartReceive(); Seg.Array != null; Seg = Rx.StartReceive())
                        {
                            int n = Stream.Read(Seg.Array, Seg.Offset, Seg.Count);
                            if (n == 0)
                                return;
                            Rx.EndReceive((uint)n);
                        }
                        if (Rx.Failed)
                        {
                            Console.WriteLine("broken frame, closing");
                            return;
                        }
                        SPacketTx Tx;
                        lock (m_Lock)
                        {
                            Tx = Handle(Rx);
                        }
                        foreach (ArraySegment<byte> Seg in Tx.StartTransmit())
                            Stream.Write(Seg.Array, Seg.Offset, Seg.Count);
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        static SPacketTx Result(PacketResult Result)
        {
            Console.WriteLine("  -> " + Result);
            return Packet.Encode_RspResult((uint)Result);
        }

        static SPacketTx Handle(SPacketRx Rx)
        {
            uint Model, Version;
            cliFile.ImageTagType Tag;
            string Label, Esn;
            ArraySegment<byte> Log;

            Console.WriteLine((PacketCode)Rx.RxCode + " (" + Rx.RxLength + " bytes)");
            if (Rx.Payload == null)
                return Result(PacketResult.UnrecognizedPacket);
            switch ((PacketCode)Rx.RxCode)
            {
                case PacketCode.ReqFirmwareVersion:
                    if (!Packet.Decode_ReqFirmwareVersion(Rx, out Model, out Tag, out Label))
                        break;
                    cliFile Newest = Images(Label).Where(f => f.Model == Model && f.ImageTag == Tag).OrderBy(f => f.Version).LastOrDefault();
                    if (Newest == null)
                        return Result(PacketResult.RecordNotFound);
                    Console.WriteLine("  " + Label + " " + cliFile.ModelText(Model) + " " + Tag + " -> " + new cliVersion(Newest.Version).GetText());
                    return Packet.Encode_RspFirmwareVersion(Newest.Version);

                case PacketCode.ReqFirmwareImage:
                    if (!Packet.Decode_ReqFirmwareImage(Rx, out Model, out Tag, out Version))
                        break;
                    string File = Directory.GetFiles(Path.Combine(m_Folder, "images"), "*.cli", SearchOption.AllDirectories)
                        .FirstOrDefault(p => { cliFile f = new cliFile(p); return f.Verify() && f.Model == Model && f.ImageTag == Tag && f.Version == Version; });
                    if (File == null)
                        return Result(PacketResult.RecordNotFound);
                    Console.WriteLine("  -> " + File);
                    return Packet.Encode_RspFirmwareImage(System.IO.File.ReadAllBytes(File));

                case PacketCode.ReqUpgradeComplete:
                    if (!Packet.Decode_ReqUpgradeComplete(Rx, out Esn, out Tag, out Version))
                        break;
                    Record(Esn, "updated " + Tag + " " + new cliVersion(Version).GetText());
                    return Result(PacketResult.Success);

                case PacketCode.ReqCheckSerialNumberExists:
                    if (!Packet.Decode_ReqCheckSerialNumberExists(Rx, out Esn))
                        break;
                    return Result(Records(Esn).Any() ? PacketResult.Success : PacketResult.RecordNotFound);

                case PacketCode.ReqSerialNumberCreated:
                    if (!Packet.Decode_ReqSerialNumberCreated(Rx, out Esn))
                        break;
                    if (Records(Esn).Any())
                        return Result(PacketResult.RecordAlreadyExists);
                    Record(Esn, "created");
                    return Result(PacketResult.Success);

                case PacketCode.ReqProgrammingInfo:
                    if (!Packet.Decode_ReqProgrammingInfo(Rx, out Esn))
                        break;
                    string ProgFile = Path.Combine(m_Folder, "proginfo.txt");
                    string[] Info = (System.IO.File.Exists(ProgFile) ? System.IO.File.ReadAllLines(ProgFile) : new string[0])
                        .Select(l => l.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
                        .FirstOrDefault(f => f.Length == 7 && f[0] == Esn);
                    if (Info == null)
                        return Result(PacketResult.RecordNotFound);
                    DevProgrammingInfo Prog = new DevProgrammingInfo
                    {
                        Esn = Info[0], PAddr = uint.Parse(Info[1]), Hix = uint.Parse(Info[2]), Freq = uint.Parse(Info[3]),
                        Spid = int.Parse(Info[4]), Password = Info[5], EncryptionKey = Info[6],
                        PreviouslyProgrammed = Records(Esn).Contains("programmed"),
                    };
                    Console.WriteLine("  -> programming info for " + Esn);
                    return Packet.Encode_RspProgrammingInfo(Prog);

                case PacketCode.ReqMarkAsProgrammed:
                    if (!Packet.Decode_ReqMarkAsProgrammed(Rx, out Esn))
                        break;
                    Record(Esn, "programmed");
                    return Result(PacketResult.Success);

                case PacketCode.ReqUploadNVLog:
                    if (!Packet.Decode_ReqUploadNVLog(Rx, out Esn, out Log))
                        break;
                    Directory.CreateDirectory(Path.Combine(m_Folder, "nvlog"));
                    using (FileStream f = new FileStream(Path.Combine(m_Folder, "nvlog", Esn + ".bin"), FileMode.Append))
                        f.Write(Log.Array, Log.Offset, Log.Count);
                    Record(Esn, "nvlog " + Log.Count);
                    return Result(PacketResult.Success);
            }
            return Result(PacketResult.UnrecognizedPacket);
        }

        /// <summary>
        /// Verified images under images/&lt;label&gt;, the label matched without regard to case.
        /// </summary>
        static IEnumerable<cliFile> Images(string Label)
        {
            string Root = Path.Combine(m_Folder, "images");
            if (!Directory.Exists(Root))
                return new cliFile[0];
            return Directory.GetDirectories(Root).Where(d => string.Equals(Path.GetFileName(d), Label, StringComparison.OrdinalIgnoreCase))
                .SelectMany(d => Directory.GetFiles(d, "*.cli")).Select(p => new cliFile(p)).Where(f => f.Verify());
        }

        static IEnumerable<string> Records(string Esn)
        {
            string File = Path.Combine(m_Folder, "esn.txt");
            if (!System.IO.File.Exists(File))
                return new string[0];
            return System.IO.File.ReadAllLines(File).Select(l => l.Split(' ')).Where(f => f[0] == Esn).Select(f => f.Length > 1 ? f[1] : "");
        }

        static void Record(string Esn, string Event)
        {
            Console.WriteLine("  " + Esn + " " + Event);
            System.IO.File.AppendAllText(Path.Combine(m_Folder, "esn.txt"), Esn + " " + Event + Environment.NewLine);
        }

        /// <summary>
        /// Writes a small valid image: header, one 16-byte segment at 0x100, the end mark and the
        /// CRC.
        /// </summary>
        static int MakeImage(string File, uint Model, string Tag, uint Version)
        {
            byte[] Data = new byte[0x100 + 8 + 16 + 4 + 4];
            ByteStream.Write(Data, 0, 0x5310F213u, false);
            ByteStream.Write(Data, 4, Model, false);
            ByteStream.Write(Data, 8, Tag, 4);
            ByteStream.Write(Data, 12, Version, false);
            ByteStream.Write(Data, 0x100, 0u, false);
            ByteStream.Write(Data, 0x104, 16u, false);
            for (int i = 0; i < 16; i++)
                Data[0x108 + i] = (byte)(Version >> (i % 4 * 8));
            ByteStream.Write(Data, 0x118, 0xFFFFFFFFu, false);
            crc32.appendCrc(Data, 0, Data.Length - 4);
            System.IO.File.WriteAllBytes(File, Data);
            Console.WriteLine(File + ": " + cliFile.ModelText(Model) + " " + Tag + " " + new cliVersion(Version).GetText() + ", verify " + new cliFile(Data).Verify());
            return 0;
        }
    }
}
