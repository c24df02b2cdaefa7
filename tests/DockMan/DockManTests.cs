/*
 * Tests the DockMan side of the dock system: the DockService and DockClient talking to a stub
 * DockServer, the stored settings, formMain's replies to device handlers, and the text logger. The
 * stub server is launched under mono or replaced by a TcpListener inside the test. The static
 * constructor redirects the config and data folders into a per-process temporary root before any
 * settings are read. Monitor and Handler turn callbacks into strings, and the tests check those
 * strings after polling with WaitFor. Every test registers the servers it starts in m_Processes,
 * and Dispose kills them.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using DockMan;
using Qualara;
using Qualara.DockServer;
using Xunit;

namespace Qualara.Tests.DockMan
{
    // Settings and the firmware cache live under the user's folders: these tests point them at a
    // temporary folder before anything reads them.
    [Collection("QUALARA_DOCKS")]
    public class DockManTests : IDisposable
    {
        /// <summary>
        /// The process id keeps separate test runs apart, while every test in one run shares this
        /// folder.
        /// </summary>
        static readonly string Root = Path.Combine(Path.GetTempPath(), "dockman-tests-" + Process.GetCurrentProcess().Id);
        /// <summary>
        /// The stub's build output is reached by climbing four levels from the test assembly's
        /// folder.
        /// </summary>
        static readonly string ServerExe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
            "../../../../stubs/DockServer/bin/Debug/net48/DockServer.exe"));

        /// <summary>
        /// A static constructor runs before the first instance is made, so every test sees these
        /// folders. SettingsSurviveASave later expects user.config to appear under the data folder.
        /// </summary>
        static DockManTests()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Root, "data"));
        }

        /// <summary>
        /// xUnit builds a new instance for each test, so this list only holds the processes started
        /// by the current test.
        /// </summary>
        readonly List<Process> m_Processes = new List<Process>();

        /// <summary>
        /// Each process is killed and then waited for, so no stub server outlives the test that
        /// started it.
        /// </summary>
        public void Dispose()
        {
            foreach (Process p in m_Processes)
            {
                p.Kill();
                p.WaitForExit();
            }
        }

        /// <summary>
        /// Implements three monitor interfaces but records only two of them: image cache updates
        /// and connection states. The concurrent collections are filled by service callbacks while
        /// the test thread polls them.
        /// </summary>
        class Monitor : IQualaraDevHandlerMonAdv, IDockClientMonitor, IQualaraCliCacheMonitor
        {
            public ConcurrentDictionary<string, string> Cache = new ConcurrentDictionary<string, string>();
            public ConcurrentQueue<string> Connection = new ConcurrentQueue<string>();

            /// <summary>
            /// The key is the model plus the tag's enum name. Model 1503 with tag Prog gives "1503
            /// Prog", the key the cache test looks up. The value is the version text plus the
            /// status, for example "1.0.1 Current".
            /// </summary>
            public void Update(uint Model, cliFile.ImageTagType Tag, uint Version, string Status) { Cache[Model + " " + Tag] = new cliVersion(Version).GetText() + " " + Status; }
            /// <summary>
            /// Only the state text is kept, which WrongServerPortShowsABrokenConnection searches
            /// for "Broken".
            /// </summary>
            public void UpdateConnection(bool GoodConnection, string StateInfo) { Connection.Enqueue(StateInfo); }
            public void Added(uint Model, cliFile.ImageTagType Tag) { }
            public void Removed(uint Model, cliFile.ImageTagType Tag) { }
            public void UpdateTransaction(string StateInfo) { }
            public void DeviceAttached(uint dciSession, string dockEsn, string dockDescription) { }
            public void DeviceRemoved(uint dciSession) { }
            public void StatusUpdate(uint dciSession, string devEsn, string devFakeEsn, string StateInfo) { }
            public void UpdateAvailable(IQualaraDevHandlerAdv Handler, uint dciSession, string devEsn, cliFile.ImageTagType Type, uint NewVersion, uint OldVersion) { }
            public void Updated(uint dciSession, string devEsn, cliFile.ImageTagType Type, uint Version) { }
            public void GetEsn(IQualaraDevHandlerAdv Handler, uint dciSession) { }
            public void EsnProgrammed(IQualaraDevHandlerAdv Handler, uint dciSession, string devEsn) { }
            public void CheckProgramming(IQualaraDevHandlerAdv Handler, uint dciSession, string Esn) { }
            public void ProgrammingSyned(uint dciSession, string devEsn) { }
            public void DevSendNVLog(IQualaraDevHandlerAdv Handler, uint dciSession, string Esn, ArraySegment<byte> NVLog) { }
            public void DeviceFinished(uint dciSession, string devEsn, bool Success) { }
            public void MessageReceived(uint dciSession, string devEsn, Qualara.m1503.dci1503_MsgDb_RxMsgRow Msg) { }
        }

        // Records what formMain answers a device handler.
        class Handler : IQualaraDevHandlerAdv
        {
            /// <summary>
            /// Calls are kept in arrival order, and the tests compare the whole list at once.
            /// </summary>
            public List<string> Calls = new List<string>();
            public DevProgrammingInfo ProgInfo;
            public string SettingsPath;

            public void UpdateDeviceSignal(uint dciSession) { Calls.Add("UpdateDeviceSignal"); }
            public void UpdateDevice(uint dciSession, cliFile.ImageTagType Type) { Calls.Add("UpdateDevice " + Type); }
            public void UpdateCancel(uint dciSession, cliFile.ImageTagType Type) { Calls.Add("UpdateCancel " + Type); }
            public void NewEsnValue(uint dciSession, string Esn) { Calls.Add("NewEsnValue " + Esn); }
            public void NewEsnCancel(uint dciSession) { Calls.Add("NewEsnCancel"); }
            public void NewEsnSignal(uint dciSession) { Calls.Add("NewEsnSignal"); }
            /// <summary>
            /// The info and path are kept so the test can check what reached the handler.
            /// </summary>
            public void NewProgValues(uint dciSession, DevProgrammingInfo ProgInfo, string SettingsPath) { Calls.Add("NewProgValues"); this.ProgInfo = ProgInfo; this.SettingsPath = SettingsPath; }
            public void NewProgCancel(uint dciSession) { Calls.Add("NewProgCancel"); }
            public void NewProgSignal(uint dciSession) { Calls.Add("NewProgSignal"); }
            public void NVLogUpdate(uint dciSession, bool Success) { Calls.Add("NVLogUpdate " + Success); }
            public void Start() { }
            public void Stop(bool SuppressMonitorUpdates) { }
            public void Close() { }
            public bool IsActive() { return true; }
        }

        /// <summary>
        /// Binding port 0 makes the system choose a free port, and the listener is closed before
        /// the number is returned. WrongServerPortShowsABrokenConnection depends on nothing
        /// listening there.
        /// </summary>
        static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// Runs the stub under mono with each argument quoted. The process is not waited for here.
        /// Standard output is redirected so a caller can read the server's first line.
        /// </summary>
        Process Server(params string[] Args)
        {
            ProcessStartInfo Info = new ProcessStartInfo("mono", "\"" + ServerExe + "\" " + string.Join(" ", Args.Select(a => "\"" + a + "\"")));
            Info.UseShellExecute = false;
            Info.RedirectStandardOutput = true;
            Process p = Process.Start(Info);
            return p;
        }

        /// <summary>
        /// Uses the stub's mkimage mode to write one image file for a model, tag and version, and
        /// fails the test if it exits non-zero.
        /// </summary>
        void MakeImage(string File, uint Model, string Tag, string Version)
        {
            Process p = Server("mkimage", File, Model.ToString(), Tag, Version);
            p.WaitForExit();
            Assert.Equal(0, p.ExitCode);
        }

        /// <summary>
        /// Polls every 100 ms, up to Seconds*10 times. The default of 20 gives 200 polls, and 40
        /// gives 400. Done is checked once more after the loop, so the assert reports the final
        /// state together with the message.
        /// </summary>
        static void WaitFor(Func<bool> Done, string What, int Seconds = 20)
        {
            for (int i = 0; i < Seconds * 10 && !Done(); i++)
                Thread.Sleep(100);
            Assert.True(Done(), What);
        }

        static void StopWithin(DockService Service)
        {
            // Stop runs on a pool thread with a 10-second limit, so a hung Stop fails the test
            // instead of blocking it. If the assert throws, Dispose is not reached.
            Assert.True(Task.Run(() => Service.Stop()).Wait(10000), "DockService.Stop did not return");
            Service.Dispose();
        }

        [Fact]
        public void CacheFillsFromServerAndTakesANewerImageAtTheNextStart()
        {
            string Data = Path.Combine(Root, "server");
            string Images = Path.Combine(Data, "images", "release");
            Directory.CreateDirectory(Images);
            // Writes four 1.0.1 images, BOOT and PROG for models 1503 and 11503, named tag then
            // model, for example PROG1503.cli.
            foreach (uint Model in new uint[] { 1503, 11503 })
                foreach (string Tag in new[] { "BOOT", "PROG" })
                    MakeImage(Path.Combine(Images, Tag + Model + ".cli"), Model, Tag, "1.0.1");
            int Port = FreePort();
            // The stub is given a port and a data folder. Its images sit under images/release.
            Process p = Server(Port.ToString(), Data);
            m_Processes.Add(p);
            // Blocks until the stub writes its first line, which is taken as the sign that it is
            // ready. The line's content is not checked.
            p.StandardOutput.ReadLine();

            // One dock: its handler subscribes to both models' boot and program images.
            string Docks = Path.Combine(Root, "docks.txt");
            // One dock line with three comma-separated fields, using /dev/null as the third field.
            File.WriteAllText(Docks, "DOCK0001,M1503 Basic Dock,/dev/null\n");
            Environment.SetEnvironmentVariable("QUALARA_DOCKS", Docks);

            Monitor Mon = new Monitor();
            // The version name is "Release" here but "release" on the second start. Both spellings
            // are expected to reach the server's release images.
            DockService Service = new DockService(Mon, Mon, Mon, "Release", "127.0.0.1", Port);
            Service.Start();
            // Four entries (two models × two tags) must all report 1.0.1 Current.
            WaitFor(() => Mon.Cache.Count == 4 && Mon.Cache.Values.All(v => v == "1.0.1 Current"), "cache filled: " + string.Join(", ", Mon.Cache));
            StopWithin(Service);

            // Without the dock only the cached files are checked, and the newer program image
            // replaces the cached one.
            Environment.SetEnvironmentVariable("QUALARA_DOCKS", null);
            // A second PROG image for 1503 at 1.0.2 is added under a new file name next to the old
            // one.
            MakeImage(Path.Combine(Images, "PROG1503-new.cli"), 1503, "PROG", "1.0.2");
            Mon = new Monitor();
            // A fresh Monitor keeps the first run's entries from satisfying the next wait.
            Service = new DockService(Mon, Mon, Mon, "release", "127.0.0.1", Port);
            Service.Start();
            // Only 1503 Prog should move to 1.0.2, while 11503 Boot must stay at the cached 1.0.1.
            WaitFor(() => Mon.Cache.Count == 4 && Mon.Cache["1503 Prog"] == "1.0.2 Current" && Mon.Cache["11503 Boot"] == "1.0.1 Current",
                    "newer image taken: " + string.Join(", ", Mon.Cache));
            StopWithin(Service);
        }

        [Fact]
        public void WrongServerPortShowsABrokenConnection()
        {
            Monitor Mon = new Monitor();
            Actor Actor = new Actor("test");
            // Nothing listens on a freshly freed port, so the client's connection attempt fails.
            DockClient Client = new DockClient(Actor, Mon, new TextLogger(Path.Combine(Root, "log"), "Test"), "127.0.0.1", FreePort());
            Client.Start();
            ((ICliPullServer)Client).RequestVersion(null, 1503, cliFile.ImageTagType.Prog, "release");
            // The version request with a null client starts the connection that is expected to
            // report "Broken".
            WaitFor(() => Mon.Connection.Contains("Broken"), "broken connection reported");
            Client.Stop();
        }

        class Asker : ICliPullClient
        {
            /// <summary>
            /// Only version answers are recorded, and the other responses are ignored.
            /// </summary>
            public ConcurrentQueue<uint> Versions = new ConcurrentQueue<uint>();
            public void Response(uint Model, cliFile.ImageTagType ImageTag, uint Version) { Versions.Enqueue(Version); }
            public void Response(cliFile File) { }
            public void Response(DevProgrammingInfo ProgInfo) { }
            public void Response(PacketResult Result) { }
        }

        [Theory]
        [InlineData(true)]      // the server closes the connection with no answer
        [InlineData(false)]     // the server keeps it open with no answer: the transaction times out
        public void UnansweredRequestIsDroppedAndTheNextOneIsServed(bool CloseFirst)
        {
            // Port 0 lets the system choose the port, which the client reads back from
            // LocalEndpoint.
            TcpListener Listener = new TcpListener(IPAddress.Loopback, 0);
            Listener.Start();
            Task Serve = Task.Run(() =>
            {
                // The first connection gives no answer once the request is in; the second answers
                // a version.
                using (Socket First = Listener.AcceptSocket())
                {
                    // A single receive of up to 4096 bytes is taken as the first request having
                    // arrived.
                    First.Receive(new byte[4096]);
                    // Without the close, the first socket stays open until the second connection
                    // finishes, so the client has to time the transaction out by itself.
                    if (CloseFirst)
                        First.Close();
                    // The second connection is accepted only after the first one has been handled.
                    using (Socket Second = Listener.AcceptSocket())
                    {
                        Second.Receive(new byte[4096]);
                        // Answers with version 0x01000200. This is the value the test waits for.
                        Second.Send(Packet.Encode_RspFirmwareVersion(0x01000200).StartTransmit());
                        // Holding the socket open for one second lets the client read the answer
                        // before the connection closes.
                        Thread.Sleep(1000);
                    }
                }
            });
            Monitor Mon = new Monitor();
            Actor Actor = new Actor("test");
            DockClient Client = new DockClient(Actor, Mon, new TextLogger(Path.Combine(Root, "log"), "Test"), "127.0.0.1", ((IPEndPoint)Listener.LocalEndpoint).Port);
            Client.Start();
            // Both requests are queued back to back. Dropped's request goes to the first
            // connection, and Served's is expected on the second.
            Asker Dropped = new Asker(), Served = new Asker();
            ((ICliPullServer)Client).RequestVersion(Dropped, 1503, cliFile.ImageTagType.Prog, "release");
            ((ICliPullServer)Client).RequestVersion(Served, 1503, cliFile.ImageTagType.Boot, "release");
            // The 40-second limit leaves room for the timeout case.
            WaitFor(() => Served.Versions.Contains(0x01000200u), "second request answered", 40);
            // The dropped request must get no answer at all, not even the one meant for the second
            // request.
            Assert.Empty(Dropped.Versions);
            Client.Stop();
            // Waiting on the task ends the server side, and an exception thrown inside it is
            // rethrown here.
            Serve.Wait();
            Listener.Stop();
        }

        [Fact]
        public void SettingsSurviveASave()
        {
            clsSettings s = new clsSettings();
            // Loading before setting values makes the save write a complete set of settings.
            s.LoadSettings();
            s.ServerUrl = "127.0.0.1";
            s.ServerPort = 4711;
            s.FirmwareVersionName = "Beta";
            s.FirmwareUpdateMode = clsSettings.UpdateModeType.UpdateWithPrompt;
            s.UpdateDefaultSettings = true;
            s.SendNVLog = false;
            s.AutoStart = true;
            s.UrlForUpdates = "http://127.0.0.1:8000/";
            s.SaveSettings();

            // Unsaved changes are dropped: LoadSettings reads the stored file again.
            global::DockMan.Properties.Settings.Default.Port = 1;
            // A new instance has to read the stored values back, so the eight values below prove
            // the save worked.
            clsSettings t = new clsSettings();
            t.LoadSettings();
            Assert.Equal(new object[] { "127.0.0.1", 4711, "Beta", clsSettings.UpdateModeType.UpdateWithPrompt, true, false, true, "http://127.0.0.1:8000/" },
                         new object[] { t.ServerUrl, t.ServerPort, t.FirmwareVersionName, t.FirmwareUpdateMode, t.UpdateDefaultSettings, t.SendNVLog, t.AutoStart, t.UrlForUpdates });
            // The file is searched under the redirected data folder to show where the save went.
            Assert.NotEmpty(Directory.GetFiles(Path.Combine(Root, "data"), "user.config", SearchOption.AllDirectories));
        }

        /// <summary>
        /// Saves the settings before the form is built, so the form starts with the values the test
        /// chose.
        /// </summary>
        static formMain Form(Action<clsSettings> Set)
        {
            clsSettings s = new clsSettings();
            s.LoadSettings();
            Set(s);
            s.SaveSettings();
            return new formMain(false);
        }

        [Fact]
        public void FormMainAnswersHandlersAsTheSettingsSay()
        {
            Handler h = new Handler();
            formMain f = Form(s =>
            {
                s.FirmwareUpdateMode = clsSettings.UpdateModeType.NoUpdate;
                s.BootloaderUpdateMode = clsSettings.UpdateModeType.AlwaysUpdate;
                s.DeviceParameters = clsSettings.DefaultParamters.DontProgram;
                s.SendNVLog = false;
                s.AutoStart = false;
            });
            // Session 7 is offered version 2 over 1. Firmware set to NoUpdate should cancel Prog,
            // and bootloader set to AlwaysUpdate should update Boot.
            f.UpdateAvailable(h, 7, "ESN", cliFile.ImageTagType.Prog, 2, 1);
            f.UpdateAvailable(h, 7, "ESN", cliFile.ImageTagType.Boot, 2, 1);
            // With DeviceParameters set to DontProgram, the programming check is expected to be
            // cancelled.
            f.CheckProgramming(h, 7, "ESN");
            // With SendNVLog off, the log is answered with a False update.
            f.DevSendNVLog(h, 7, "ESN", new ArraySegment<byte>(new byte[4]));
            Assert.Equal(new[] { "UpdateCancel Prog", "UpdateDevice Boot", "NewProgCancel", "NVLogUpdate False" }, h.Calls);
            Assert.True(f.ShouldRun());
            // The constructor's flag alone decides ShouldRun: false gives true and true gives
            // false.
            Assert.False(new formMain(true).ShouldRun());
            f.Dispose();
        }

        [Fact]
        public void ServerAnswersGoBackToTheDeviceThatAsked()
        {
            Handler h = new Handler();
            // With UpdateDefaultSettings on, the programming answer should carry this path to the
            // handler.
            formMain f = Form(s => { s.UpdateDefaultSettings = true; s.DefaultSettingsFilePath = "/tmp/x.m1503"; });
            // Each request ties the answer to handler h, session 7 and the device ESN.
            Func<formMain.ServerRequest.RequestType, formMain.ServerRequest> Req = t => new formMain.ServerRequest(f, t, h, 7, "ESN");
            DevProgrammingInfo Info = new DevProgrammingInfo { Esn = "ESN", PAddr = 5 };

            // A CheckEsn answer of RecordNotFound is expected to pass the ESN on as NewEsnValue.
            f.ServerAnswer(Req(formMain.ServerRequest.RequestType.CheckEsn), PacketResult.RecordNotFound, default(DevProgrammingInfo));
            f.ServerAnswer(Req(formMain.ServerRequest.RequestType.ProgInfo), PacketResult.Success, Info);
            // A ProgInfo answer without success cancels programming.
            f.ServerAnswer(Req(formMain.ServerRequest.RequestType.ProgInfo), PacketResult.RecordNotFound, default(DevProgrammingInfo));
            Info.PreviouslyProgrammed = true;
            // Even a successful answer cancels when the device was programmed before.
            f.ServerAnswer(Req(formMain.ServerRequest.RequestType.ProgInfo), PacketResult.Success, Info);
            f.ServerAnswer(Req(formMain.ServerRequest.RequestType.NVLog), PacketResult.Success, default(DevProgrammingInfo));
            // The NV log result follows the packet result: Success gives True and UnknownError
            // gives False.
            f.ServerAnswer(Req(formMain.ServerRequest.RequestType.NVLog), PacketResult.UnknownError, default(DevProgrammingInfo));
            Assert.Equal(new[] { "NewEsnValue ESN", "NewProgValues", "NewProgCancel", "NewProgCancel", "NVLogUpdate True", "NVLogUpdate False" }, h.Calls);
            // PAddr 5 and the path show that the first ProgInfo answer reached the handler with
            // its values.
            Assert.Equal(5u, h.ProgInfo.PAddr);
            Assert.Equal("/tmp/x.m1503", h.SettingsPath);
            f.Dispose();
        }

        [Fact]
        public void LoggerNodeTakesALongLine()
        {
            // A log of its own: the other tests' loggers keep theirs open, and a second writer is
            // refused.
            TextLogger Logger = new TextLogger(Path.Combine(Root, "log"), "LongLine");
            // The node tags its lines with the source name DockClient.
            LoggerNode Node = new LoggerNode(Logger, "DockClient");
            Node.Append(new string('x', 500));
            // Flushing writes the appended text as a single Error entry.
            Node.Flush(EventLogEntryType.Error);
            // The whole line reaches the day's log file.
            string Text = "";
            // The logger keeps its file open, so the file is read with ReadWrite sharing.
            foreach (string Log in Directory.GetFiles(Path.Combine(Root, "log", "LongLine", "Log"), "Log-*.txt"))
                using (StreamReader r = new StreamReader(new FileStream(Log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                    Text += r.ReadToEnd();
            // The level is padded before the source name, and the 500 characters must arrive
            // unbroken on one line.
            Assert.Contains("ERROR      DockClient " + new string('x', 500) + Environment.NewLine, Text);
        }
    }
}
