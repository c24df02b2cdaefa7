/*
 * Runs the six Dorteren client kinds against one shared running system, handling each through the
 * common DorterenClient type. New builds a client of the named kind. Connect attaches handlers to
 * the connect and connect-fail events, invokes Connect by reflection and returns what those
 * handlers recorded. Code expects a GeneralException and returns its fail code, so each failure is
 * compared as a number against an error enum cast to long. Ssi hands one body a connected
 * SsiClient and disposes it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUALARA.FennoTix;
using Xunit;

namespace Qualara.Tests.FennoTix
{
    /// <summary>
    /// The FennoTix clients against the stand-in Dorteren system (stubs/FennoTix/dorteren.txt).
    /// One class, so the tests share that system one at a time.
    /// </summary>
    public class FennoTixClientTests
    {
        /// <summary>
        /// Defaults that New uses for every client; the wrong-password test passes "secret-1",
        /// which differs only in the case of its first letter.
        /// </summary>
        const string Host = "localhost", Admin = "admin", AdminPw = "Secret-1";

        /// <summary>
        /// Gives each theory one row per client kind; these names must match the cases in New,
        /// because any other string falls through to MsgIClient.
        /// </summary>
        public static IEnumerable<object[]> Kinds()
        {
            return new[] { "Sqi", "Sdi", "Ssi", "Dpi", "Bdi", "MsgI" }.Select(k => new object[] { k });
        }

        /// <summary>
        /// Every client is built with ModuleType.Monitor; only the kind, password, host, id and
        /// transport change between tests, and an unknown kind gives a MsgIClient rather than an
        /// error.
        /// </summary>
        static DorterenClient New(string kind, string password = AdminPw, string host = Host, string id = Admin, TransportType transport = TransportType.Tcp)
        {
            switch (kind)
            {
                case "Sqi": return new SqiClient(host, id, password, ModuleType.Monitor, transport);
                case "Sdi": return new SdiClient(host, id, password, ModuleType.Monitor, transport);
                case "Ssi": return new SsiClient(host, id, password, ModuleType.Monitor, transport);
                case "Dpi": return new DpiClient(host, id, password, ModuleType.Monitor, transport);
                case "Bdi": return new BdiClient(host, id, password, ModuleType.Monitor, transport);
                default: return new MsgIClient(host, id, password, ModuleType.Monitor, transport);
            }
        }

        // Connect and Disconnect through the client's own methods, whatever its kind.
        static void Call(DorterenClient c, string method)
        {
            // Reflection wraps whatever the invoked method throws in TargetInvocationException;
            // throwing the inner exception lets tests assert on ObjectDisposedException or
            // GeneralException directly.
            try { c.GetType().GetMethod(method).Invoke(c, null); }
            catch (System.Reflection.TargetInvocationException e) { throw e.InnerException; }
        }

        /// <summary>Connects and returns the codes of the connect events raised ("ok" for ConnectEvent).</summary>
        static List<string> Connect(DorterenClient c)
        {
            // Handlers are attached before the call, and callers read the list as soon as this
            // returns, so both events are expected to fire before Connect returns.
            var seen = new List<string>();
            c.ConnectEvent += (s, e) => seen.Add("ok");
            // A failure is recorded as the decimal text of its result code, so tests compare it
            // with ((long)code).ToString() and a success with "ok".
            c.ConnectFailEvent += (s, e) => seen.Add(e.ResultCode.ToString());
            Call(c, "Connect");
            return seen;
        }

        /// <summary>
        /// The client is disposed whether body returns or throws; tests that need no value return
        /// 0.
        /// </summary>
        static T Ssi<T>(Func<SsiClient, T> body)
        {
            using (var c = (SsiClient)New("Ssi"))
            {
                // Requires exactly one successful connect event, so body never runs on a client
                // that failed to connect.
                Assert.Equal(new[] { "ok" }, Connect(c));
                return body(c);
            }
        }

        static long Code(Action call)
        {
            // ThrowsAny also accepts subclasses of GeneralException and fails the test if call
            // returns normally.
            return Assert.ThrowsAny<GeneralException>(call).FailCode;
        }

        [Theory, MemberData(nameof(Kinds))]
        public void Client_ConnectsDisconnectsAndIsDisposed(string kind)
        {
            DorterenClient c = New(kind);
            var disconnects = new List<long>();
            // A plain Disconnect must raise exactly one DisconnectEvent with result code 0.
            c.DisconnectEvent += (s, e) => disconnects.Add(e.ResultCode);
            Assert.Equal(new[] { "ok" }, Connect(c));
            Call(c, "Disconnect");
            Assert.Equal(new[] { 0L }, disconnects);
            // The second Dispose must not throw, and a disposed client must refuse Connect with
            // ObjectDisposedException, which reaches the assert unwrapped through Call.
            c.Dispose();
            c.Dispose();
            Assert.Throws<ObjectDisposedException>(() => Call(c, "Connect"));
        }

        [Theory, MemberData(nameof(Kinds))]
        public void Client_WrongPasswordFailsWithItsCode(string kind)
        {
            // The password differs from AdminPw only in letter case; it must fail with BadAccount
            // through the fail event, not through an exception.
            using (DorterenClient c = New(kind, "secret-1"))
                Assert.Equal(new[] { ((long)TriPPErrorCode.BadAccount).ToString() }, Connect(c));
        }

        [Fact]
        public void Connect_ReportsHostTransportAndStateFailures()
        {
            // An unresolvable host and a transport the system doesn't accept are reported through
            // ConnectFailEvent, not thrown.
            using (var c = New("Dpi", host: "dorteren.example"))
                Assert.Equal(new[] { ((long)TriPPErrorCode.ServerHostNotFound).ToString() }, Connect(c));
            using (var c = New("Dpi", transport: TransportType.Ssl))
                Assert.Equal(new[] { ((long)TriPPErrorCode.TransportMismatch).ToString() }, Connect(c));
            // The id "ADMIN" still connects at the later step, so the account id is matched
            // without regard to case, while the password is not.
            using (var c = (DpiClient)New("Dpi", id: "ADMIN"))
            {
                // Before any connect, Disconnect gives AlreadyDisconnected and a cursor call gives
                // NoConnection, both thrown; a second Connect on a connected client comes back
                // through the fail event as AlreadyConnected.
                Assert.Equal((long)TriPPErrorCode.AlreadyDisconnected, Code(() => c.Disconnect()));
                Assert.Equal((long)TriPPErrorCode.NoConnection, Code(() => c.ResetDeviceCursor()));
                Assert.Equal(new[] { "ok" }, Connect(c));
                Assert.Equal(new[] { ((long)TriPPErrorCode.AlreadyConnected).ToString() }, Connect(c));
            }
        }

        [Fact]
        public void Dpi_CountsAccountsDevicesAndGroupsThroughItsCursors()
        {
            using (var c = (DpiClient)New("Dpi"))
            {
                Connect(c);
                // The system holds 2 accounts and 3 devices; narrowing the device cursor to
                // account 1 leaves 2 devices, and ResetDeviceCursor widens it back to all 3.
                Assert.Equal(2, c.GetNumAccounts());
                Assert.Equal(3, c.GetNumDevices());
                c.ResetDeviceForAcctCursor(1);
                Assert.Equal(2, c.GetNumDevices());
                c.ResetDeviceCursor();
                Assert.Equal(3, c.GetNumDevices());
                // Narrowing to an account that doesn't exist throws ObjectNotFound rather than
                // giving a count of zero.
                Assert.Equal((long)TriPPErrorCode.ObjectNotFound, Code(() => c.ResetDeviceForAcctCursor(99)));
                Assert.Equal(2, c.GetNumGroups());
            }
        }

        [Fact]
        public void Dpi_DelAliasDeletesAKnownAliasOnce()
        {
            using (var c = (DpiClient)New("Dpi"))
            {
                Connect(c);
                // The first delete succeeds; deleting the same alias again gives the same
                // ObjectNotFound as an alias that was never known.
                c.DelAlias("358401234567");
                Assert.Equal((long)TriPPErrorCode.ObjectNotFound, Code(() => c.DelAlias("358401234567")));
                Assert.Equal((long)TriPPErrorCode.ObjectNotFound, Code(() => c.DelAlias("000")));
            }
        }

        [Fact]
        public void Ssi_TestAlarmReachesOnlyMonitoringClients()
        {
            var monitored = new List<SsiAlarmData[]>();
            var unmonitored = new List<SsiAlarmData[]>();
            using (var watcher = (SsiClient)New("Ssi"))
            using (var other = (SsiClient)New("Ssi"))
            {
                Connect(watcher);
                Connect(other);
                // Both clients subscribe to AlarmEvent, but only watcher asks for new-alarm
                // monitoring, so only watcher may receive the test alarm that other raises.
                watcher.AlarmEvent += (s, e) => monitored.Add(e.Alarms);
                other.AlarmEvent += (s, e) => unmonitored.Add(e.Alarms);
                watcher.MonitorNewAlarmEvents(true);
                other.SetTestAlarm(SsiAlarmLevel.Major);
            }
            // Checked after both clients are disposed: exactly one event reached watcher, and its
            // Alarms array holds exactly one alarm.
            Assert.Single(Assert.Single(monitored));
            Assert.Empty(unmonitored);
        }

        [Fact]
        public void Ssi_LockDevConfigLocksTheFileAndRaisesFileEvents()
        {
            var events = new List<string>();
            using (var watcher = (SsiClient)New("Ssi"))
            using (var holder = (SsiClient)New("Ssi"))
            {
                Connect(watcher);
                Connect(holder);
                // Each file event is recorded as "name action version".
                watcher.FileEvent += (s, e) => events.Add(e.FileName + " " + e.Action + " " + e.DataVersion);
                watcher.MonitorFileEvents(true);
                holder.LockDevConfig();
                // While holder has the lock, watcher's attempt throws FileLocked; holder's
                // Disconnect then releases the lock, and watcher can take it.
                Assert.Equal((long)SsiErrorCode.FileLocked, Code(() => watcher.LockDevConfig()));
                holder.Disconnect();
                watcher.LockDevConfig();
            }
            // The failed lock raises no event; the expected events are holder's lock, the release
            // on its disconnect, and watcher's own lock, all at data version 4.
            Assert.Equal(new[] { "devices.cfg FileLok 4", "devices.cfg FileRel 4", "devices.cfg FileLok 4" }, events);
        }

        [Fact]
        public void Ssi_PauseAndResumeStopAndRestartModules()
        {
            var events = new List<string>();
            Ssi(c =>
            {
                c.ModuleEvent += (s, e) => events.Add(e.Key + " " + e.State);
                c.MonitorModuleEvents(true);
                // Pausing twice gives UnexpectedRequest; each module event is recorded as "key
                // state", and modules 1 and 2 are expected to stop and then restart in that order.
                c.SystemPause();
                Assert.Equal((long)SsiErrorCode.UnexpectedRequest, Code(() => c.SystemPause()));
                c.SystemResume();
                return 0;
            });
            Assert.Equal(new[] { "1 ModStopped", "2 ModStopped", "1 ModRunning", "2 ModRunning" }, events);
        }

        [Fact]
        public void Ssi_FailBackOnceWhenReady()
        {
            Ssi(c =>
            {
                // Only the first FailBack is accepted; the second gives FallbackNotPossible.
                c.FailBack();
                Assert.Equal((long)SsiErrorCode.FallbackNotPossible, Code(() => c.FailBack()));
                return 0;
            });
        }

        [Fact]
        public void MsgI_QueuedMessagesAreRaisedAndAnswered()
        {
            var seen = new List<string>();
            // Uses the "dispatch" account rather than admin; its answered messages are picked out
            // by that account name once the client is disposed.
            using (var c = new MsgIClient(Host, "dispatch", "Dispatch-2", ModuleType.Monitor, TransportType.Tcp))
            {
                c.MiscDataMsgEvent += (s, e) => { seen.Add("misc " + e.Data); e.Responder.Respond(0); };
                c.MsgDeliveredEvent += (s, e) => { seen.Add("delivered " + e.Result); e.Responder.Respond(5); };
                c.AliasChangedEvent += (s, e) => seen.Add("alias " + e.PAddr);
                c.ServiceLevelEvent += (s, e) => { seen.Add("service level"); e.Responder.Respond(0); };
                Connect(c);
                // One queued message is raised during Connect itself; the delivery and alias
                // events come only after SetCookie, and the service-level event only after
                // EnableServiceLevel.
                Assert.Equal(new[] { "misc 42" }, seen);
                c.SetCookie(7);
                Assert.Equal(new[] { "misc 42", "delivered 1", "alias 1003" }, seen);
                c.EnableServiceLevel(true);
                Assert.Equal("service level", seen.Last());
            }
            var replies = DorterenSystem.Current.Answered.Where(m => m.Account == "dispatch").Select(m => m.Reply).ToArray();
            // Replies are listed in order of arrival; the alias handler never calls Respond, and
            // the third reply, in that event's place, is TransactionNotSupported.
            Assert.Equal(new long?[] { 0, 5, (long)CmiErrorCode.TransactionNotSupported, 0 }, replies);
        }
    }
}
