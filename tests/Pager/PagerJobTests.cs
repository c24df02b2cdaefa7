/*
 * Runs the docked-pager job end to end. Run starts a PagerSim pager on a port file in a per-test
 * temp directory, writes a dock list naming that port, sets QUALARA_DOCKS to the list, and starts
 * a QualaraDeviceSet whose jobs come from a dciAutoUpdateFactory that shares one actor. Each job
 * reports to Monitor, which records every callback as a line of text and answers the job's
 * questions from thread-pool threads, as set by UpdateYes, NewEsn, Program and Settings. Publisher
 * supplies boot and application images for model 1503. Tests wait with Monitor.WaitFor for a line
 * such as "Finished", then check the pager's files and the recorded calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using DockMan;
using PagerSim;
using Qualara;
using Qualara.dci;
using Xunit;

namespace Qualara.Tests.Pager
{
    /// <summary>
    /// Each job with a docked pager stand-in, joined as DockService joins them: a device set with
    /// the FTDI stand-in, the dciAutoUpdate factory, one shared actor. Needs the PtyModem shim in
    /// LD_PRELOAD.
    /// </summary>
    [Collection("QUALARA_DOCKS")]
    public class PagerJobTests : IDisposable
    {
        /// <summary>
        /// Versions that Publisher offers; the version a test gives the pager in its state decides
        /// whether an update is offered, for example "boot=10100E60" is older than NewBoot and
        /// leads to a bootloader update.
        /// </summary>
        const uint NewBoot = 0x10100F00, NewApp = 0x01000200;

        class Publisher : ICliPublisher
        {
            public void Subscribe(ICliSubscriber Subscriber, uint Model, cliFile.ImageTagType Tag)
            {
                // Only model 1503 is answered; delivery is queued on the thread pool, so Subscribe
                // returns before Deliver runs, and the image carries NewBoot for the boot tag and
                // NewApp for any other tag.
                if (Model == 1503)
                    ThreadPool.QueueUserWorkItem(delegate { Subscriber.Deliver(new cliFile(Image(Tag, Tag == cliFile.ImageTagType.Boot ? NewBoot : NewApp))); });
            }
            public void Unsubscribe(ICliSubscriber Subscriber) { }
        }

        class Logger : ILogger
        {
            public void WriteLogEntry(string Message, System.Diagnostics.EventLogEntryType Type) { }
        }

        /// <summary>
        /// Records every call and answers as the operator of a test would.
        /// </summary>
        class Monitor : IQualaraDevHandlerMonAdv
        {
            /// <summary>
            /// Written by job and thread-pool threads and read by the test thread; every write
            /// takes the list's lock and pulses it, so WaitFor wakes on each new line.
            /// </summary>
            public List<string> Calls = new List<string>();
            /// <summary>
            /// Operator answers: UpdateYes picks UpdateDevice or UpdateCancel, NewEsn null means
            /// the ESN request is cancelled, and Program gives values to one programming check
            /// only.
            /// </summary>
            public bool UpdateYes = true;
            public string NewEsn;
            public string Settings;
            public bool Program;
            public List<byte> NVLog = new List<byte>();
            public List<m1503.dci1503_MsgDb_RxMsgRow> Messages = new List<m1503.dci1503_MsgDb_RxMsgRow>();

            void Add(string s) { lock (Calls) { Calls.Add(s); System.Threading.Monitor.PulseAll(Calls); } }
            /// <summary>
            /// Answers go out from the thread pool, so a job callback returns before its answer
            /// arrives.
            /// </summary>
            static void Later(Action a) { ThreadPool.QueueUserWorkItem(delegate { a(); }); }

            /// <summary>
            /// Returns true as soon as any recorded line starts with s, or false once Ms have
            /// passed; Monitor.Wait gives up the lock even when the caller already holds it, so
            /// callbacks can still record while a test waits inside its own lock.
            /// </summary>
            public bool WaitFor(string s, int Ms)
            {
                DateTime end = DateTime.Now.AddMilliseconds(Ms);
                lock (Calls)
                {
                    // Each wait lasts the time remaining, but at least 1 ms: with Ms 5000 and a
                    // wake at 4999.6 ms the next wait is Math.Max(1, 0) = 1 ms. A wake without a
                    // match loops again.
                    while (!Calls.Any(c => c.StartsWith(s)))
                        if (!System.Threading.Monitor.Wait(Calls, Math.Max(1, (int)(end - DateTime.Now).TotalMilliseconds)) && DateTime.Now >= end)
                            return false;
                }
                return true;
            }

            public void DeviceAttached(uint s, string dockEsn, string d) { Add("Attached " + dockEsn); }
            public void DeviceRemoved(uint s) { Add("Removed"); }
            public void StatusUpdate(uint s, string devEsn, string fake, string State) { Add("Status " + State); }
            public void UpdateAvailable(IQualaraDevHandlerAdv H, uint s, string devEsn, cliFile.ImageTagType T, uint New, uint Old)
            {
                Add("UpdateAvailable " + T);
                // UpdateYes is read when the answer is sent, so a test must set it before Run.
                Later(() => { if (UpdateYes) H.UpdateDevice(s, T); else H.UpdateCancel(s, T); });
            }
            public void Updated(uint s, string devEsn, cliFile.ImageTagType T, uint V) { Add("Updated " + T + " " + V.ToString("X8")); }
            public void GetEsn(IQualaraDevHandlerAdv H, uint s)
            {
                Add("GetEsn");
                // If no NewEsn is set, the request is cancelled.
                Later(() => { if (NewEsn != null) H.NewEsnValue(s, NewEsn); else H.NewEsnCancel(s); });
            }
            public void EsnProgrammed(IQualaraDevHandlerAdv H, uint s, string devEsn) { Add("EsnProgrammed " + devEsn); }
            public void CheckProgramming(IQualaraDevHandlerAdv H, uint s, string Esn)
            {
                Add("CheckProgramming " + Esn);
                // Program is read and cleared at once, so only the first CheckProgramming in a run
                // receives values and any later check is cancelled.
                bool program = Program;
                Program = false;
                Later(() =>
                {
                    // Fixed values; the tests read PAddr 1234567 back from the pager's core
                    // configuration, and Settings may be null, which means no settings file.
                    if (program)
                        H.NewProgValues(s, new DockServer.DevProgrammingInfo { Esn = Esn, PAddr = 1234567, Hix = 2, Freq = 929, Spid = 7, Password = "pw", EncryptionKey = "00112233445566778899AABBCCDDEEFF" }, Settings);
                    else H.NewProgCancel(s);
                });
            }
            public void ProgrammingSyned(uint s, string devEsn) { Add("ProgrammingSyned"); }
            public void DevSendNVLog(IQualaraDevHandlerAdv H, uint s, string Esn, ArraySegment<byte> Log)
            {
                Add("NVLog " + Log.Count);
                // Keeps the uploaded bytes for the test and confirms with NVLogUpdate(s, true);
                // the test then expects the pager's log file to be empty.
                NVLog.AddRange(Log);
                Later(() => H.NVLogUpdate(s, true));
            }
            public void DeviceFinished(uint s, string devEsn, bool Success) { Add("Finished " + Success); }
            public void MessageReceived(uint s, string devEsn, m1503.dci1503_MsgDb_RxMsgRow Msg) { Messages.Add(Msg); Add("Message " + Msg.Subject); }
        }

        /// <summary>
        /// A cli image: header (signature, model, tag, version), one segment at 0x100 that starts
        /// with the same header and is 10000 bytes long, then the end mark.
        /// </summary>
        static byte[] Image(cliFile.ImageTagType Tag, uint Version)
        {
            // 0x100 header area, an 8-byte segment record, 10000 data bytes and a 4-byte end mark,
            // so 256 + 8 + 10000 + 4 = 10268 bytes.
            byte[] b = new byte[0x100 + 8 + 10000 + 4];
            ByteStream.Write(b, 0, 0x5310F213u, false);
            ByteStream.Write(b, 4, 1503u, false);
            ByteStream.Write(b, 8, Tag == cliFile.ImageTagType.Boot ? "BOOT" : "PROG", 4);
            ByteStream.Write(b, 12, Version, false);
            ByteStream.Write(b, 0x100, 0x00400000u, false);
            ByteStream.Write(b, 0x104, 10000u, false);
            // Copies the 16-byte header to the start of the segment data, which begins at 0x108,
            // so the segment starts with the same header as the file.
            Array.Copy(b, 0, b, 0x108, 16);
            ByteStream.Write(b, 0x108 + 10000, 0xFFFFFFFFu, false);
            return b;
        }

        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own directory, pager and
        /// device set.
        /// </summary>
        string m_Dir = Path.Combine(Path.GetTempPath(), "pagerjobs-" + Guid.NewGuid().ToString("N"));
        Monitor m_Monitor = new Monitor();
        PagerSim.Pager m_Pager;
        Actor m_Actor;
        QualaraDeviceSet m_Set;

        void Run(params string[] State)
        {
            Directory.CreateDirectory(m_Dir);
            string port = Path.Combine(m_Dir, "dock");
            // The state strings set the pager's contents, such as "esn=…", "boot=…", "app=…",
            // "nvlog=…", "message=…" or "fail=…".
            m_Pager = new PagerSim.Pager(State);
            m_Pager.Start(port);
            File.WriteAllText(Path.Combine(m_Dir, "docks"), "DOCK1,M1503 Basic Dock," + port + "\n");
            // The dock list and QUALARA_DOCKS are in place before the device set is built and
            // started.
            Environment.SetEnvironmentVariable("QUALARA_DOCKS", Path.Combine(m_Dir, "docks"));
            m_Actor = new Actor("background");
            m_Set = new QualaraDeviceSet(m_Actor, new dciAutoUpdateFactory(m_Actor, new Logger(), m_Monitor, new Publisher()), new Logger());
            // The actor is started before the set, so its jobs have an actor to run on.
            m_Actor.Start();
            m_Set.Start();
        }

        public void Dispose()
        {
            // As DockService.Stop: the device set stops its handlers, then the actor ends.
            if (m_Set != null)
                m_Set.Stop();
            // Waits at most 20 × 50 ms = 1 s for the actor to stop before the pager is closed.
            for (int i = 0; m_Actor != null && m_Actor.Running() && i < 20; i++)
                Thread.Sleep(50);
            if (m_Pager != null)
                m_Pager.Dispose();
            Directory.Delete(m_Dir, true);
        }

        void Finished(bool Success)
        {
            // Waits up to 30 s; on timeout, the failure message lists every call recorded so far.
            Assert.True(m_Monitor.WaitFor("Finished", 30000), string.Join("\n", m_Monitor.Calls));
            // bool.ToString gives "True" or "False", so this matches the exact line that
            // DeviceFinished recorded.
            Assert.Contains("Finished " + Success, m_Monitor.Calls);
        }

        [Fact]
        public void ApplicationUpdate()
        {
            // The state has no app entry, so an application update is offered, accepted, written
            // at NewApp, and the pager ends up executing it.
            Run("esn=PGR0001", "boot=" + NewBoot.ToString("X"));
            Finished(true);
            Assert.Equal(NewApp, m_Pager.Files[PagerSim.Pager.App].Version);
            Assert.Equal(PagerSim.Pager.App, m_Pager.Exec);
            Assert.Contains("UpdateAvailable Prog", m_Monitor.Calls);
            Assert.Contains("Updated Prog " + NewApp.ToString("X8"), m_Monitor.Calls);
        }

        [Fact]
        public void ApplicationUpdateDeclined()
        {
            // Set before Run so the first UpdateAvailable is already declined; the older
            // application version 01000100 stays on the pager.
            m_Monitor.UpdateYes = false;
            Run("esn=PGR0001", "boot=" + NewBoot.ToString("X"), "app=01000100");
            Finished(true);
            Assert.Equal(0x01000100u, m_Pager.Files[PagerSim.Pager.App].Version);
            Assert.DoesNotContain(m_Monitor.Calls, c => c.StartsWith("Updated"));
        }

        [Fact]
        public void BootloaderUpdate()
        {
            // The application is current and the bootloader is older, so only the boot image is
            // updated, and afterwards the pager runs the application.
            Run("esn=PGR0001", "app=" + NewApp.ToString("X"), "boot=10100E60");
            Finished(true);
            Assert.Equal(NewBoot, m_Pager.Files[PagerSim.Pager.Boot].Version);
            Assert.Contains("Updated Boot " + NewBoot.ToString("X8"), m_Monitor.Calls);
            Assert.Equal(PagerSim.Pager.App, m_Pager.Exec);
        }

        [Fact]
        public void BlankPagerGetsNewEsn()
        {
            // Without esn in the state the job asks for one; the value given is read back as text
            // from pager file 0x3001.
            m_Monitor.NewEsn = "PGR0042";
            Run("boot=" + NewBoot.ToString("X"), "app=" + NewApp.ToString("X"));
            Finished(true);
            Assert.Equal("PGR0042", m_Pager.Text(0x3001));
            Assert.Contains("EsnProgrammed PGR0042", m_Monitor.Calls);
        }

        [Fact]
        public void ProgrammingInfoWrittenWithoutSettingsFile()
        {
            // Settings stays null, so only the core configuration in file 0x4010 is written, and
            // file 0x4100 stays empty.
            m_Monitor.Program = true;
            Run("esn=PGR0001", "boot=" + NewBoot.ToString("X"), "app=" + NewApp.ToString("X"));
            Finished(true);
            Assert.Contains("ProgrammingSyned", m_Monitor.Calls);
            M1503Parameters.clsReFLEXParameters p = new M1503Parameters.clsReFLEXParameters();
            p.SetCoreConfig(new ArraySegment<byte>(m_Pager.Files[0x4010].Data.ToArray()));
            Assert.Equal(1234567, p.PAddr);
            Assert.Empty(m_Pager.Files[0x4100].Data);
        }

        [Fact]
        public void ProgrammingInfoWithSettingsFile()
        {
            // The directory must exist before Run, because the settings file (a default
            // clsReFLEXParameters serialised as XML) is written into it first.
            Directory.CreateDirectory(m_Dir);
            m_Monitor.Program = true;
            m_Monitor.Settings = Path.Combine(m_Dir, "settings.xml");
            using (StreamWriter w = new StreamWriter(m_Monitor.Settings))
                new System.Xml.Serialization.XmlSerializer(typeof(M1503Parameters.clsReFLEXParameters)).Serialize(w, new M1503Parameters.clsReFLEXParameters());
            Run("esn=PGR0001", "boot=" + NewBoot.ToString("X"), "app=" + NewApp.ToString("X"));
            Finished(true);
            Assert.NotEmpty(m_Pager.Files[0x4013].Data);
            Assert.NotEmpty(m_Pager.Files[0x4020].Data);
            Assert.NotEmpty(m_Pager.Files[0x4100].Data);
        }

        [Fact]
        public void NVLogUploadedThenErasedAndMessagesShown()
        {
            // "nvlog=10000" gives a 10000-byte log in which byte i holds i & 0xFF, so the last
            // byte is 9999 & 0xFF = 15; the message fields are split by '|', and the second shows
            // as the subject and the third as the body.
            Run("esn=PGR0001", "boot=" + NewBoot.ToString("X"), "app=" + NewApp.ToString("X"), "nvlog=10000", "message=Dispatch|Call|Come in");
            Finished(true);
            Assert.Equal(10000, m_Monitor.NVLog.Count);
            Assert.Equal((byte)(9999 & 0xFF), m_Monitor.NVLog[9999]);
            Assert.Empty(m_Pager.Files[0x4002].Data);
            Assert.True(m_Monitor.WaitFor("Message Call", 5000));
            Assert.Equal("Come in", m_Monitor.Messages[0].Body);
        }

        [Fact]
        public void UnpluggedDockRemovesRow()
        {
            Run("esn=PGR0001", "boot=" + NewBoot.ToString("X"), "app=" + NewApp.ToString("X"));
            Finished(true);
            Thread.Sleep(1000);
            m_Pager.Dispose();
            Assert.True(m_Monitor.WaitFor("Removed", 10000));
        }

        [Fact]
        public void DeviceErrorAnswerFailsTheUpdate()
        {
            // The fail entry makes the pager answer one request with an error, or with "none"
            // leave it unanswered; either way the job must finish with Success false.
            Run("esn=PGR0001", "boot=" + NewBoot.ToString("X"), "fail=2001:4");
            Finished(false);
        }

        [Fact]
        public void UnansweredRequestTimesOut()
        {
            Run("esn=PGR0001", "boot=" + NewBoot.ToString("X"), "fail=2001:none");
            Finished(false);
        }

        [Fact]
        public void PagerRemovedMidUpdate()
        {
            // The outer lock keeps new lines from landing between the wait and the read of Calls;
            // WaitFor releases it while waiting.
            Run("esn=PGR0001", "boot=" + NewBoot.ToString("X"));
            // The locks keep the calls still while they are read (WaitFor lets them in meanwhile).
            lock (m_Monitor.Calls)
                Assert.True(m_Monitor.WaitFor("Status writing application", 30000), string.Join("\n", m_Monitor.Calls));
            // Undocks the pager while the application is being written.
            m_Pager.Dock(false);
            // A write in flight at that moment is answered Break and may still finish the update
            // as failed; either way it never finishes as done.
            lock (m_Monitor.Calls)
            {
                Assert.True(m_Monitor.WaitFor("Status empty", 5000), string.Join("\n", m_Monitor.Calls));
                Assert.DoesNotContain("Finished True", m_Monitor.Calls);
            }
        }
    }
}
