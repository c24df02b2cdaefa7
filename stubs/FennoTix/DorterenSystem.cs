// Stand-in for the Dorteren system that the native FennoTix client talks to. It holds the system read
// from the plain data file dorteren.txt (next to the assembly, or the path in FENNOTIX_SYSTEM): hosts,
// accounts and passwords, devices, groups, aliases, config files, the test alarm, modules, the
// fail-back state and queued inbound Message I messages. Module1 calls into it; it answers through
// the clients' event sinks the way the native callbacks did.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using QUALARA.FennoTix;

/// <summary>One native client (proxy) and its session with the system.</summary>
internal unsafe class TriClient
{
    public ModuleType Module;
    public TransportType Transport;
    public string Host, Id, Password;
    public ClientEvent* ConnEvent, ClientEvent;
    public DorterenSystem.Account Account;
    public bool Connected, FileEvents, ModuleEvents, AlarmEvents, ServiceLevel;
    public uint Cookie;
    public long? CursorAccount;
}

internal unsafe partial class DorterenSystem
{
    public class Host { public string Name; public bool Ssl; }
    public class Account { public long Id; public string Name, Password, Owner; }
    public class Device { public long Id, Account; public string FirstName, LastName; }
    public class Group { public long ISAddr, Account; public DpiGroupFlag Flags; public string Name; }
    public class Alias { public string Id; public long IdKey; public DpiAliasType Type; }
    public partial class ConfigFile { public string Name; public long DataVersion; public TriClient LockedBy; public List<string> Lines = new List<string>(); }
    public class Module { public long Key; public SsiModState State; public bool PausedFromRunning; }
    public class Inbound { public string Account; public uint Cookie; public string Kind; public int DevId, EMsn; public string[] Values; public long? Reply; }

    public readonly List<Host> Hosts = new List<Host>();
    public readonly List<Account> Accounts = new List<Account>();
    public readonly List<Device> Devices = new List<Device>();
    public readonly List<Group> Groups = new List<Group>();
    public readonly List<Alias> Aliases = new List<Alias>();
    public readonly List<ConfigFile> Files = new List<ConfigFile>();
    public readonly List<Module> Modules = new List<Module>();
    public readonly List<Inbound> Queue = new List<Inbound>();
    public readonly List<Inbound> Answered = new List<Inbound>();
    public readonly List<TriClient> Clients = new List<TriClient>();
    public string DevConfig, FailBack = "none";
    public _SsiAlarmData TestAlarm;
    public bool Paused;

    const long NoConnection = (long)TriPPErrorCode.NoConnection;
    const long NotFound = (long)TriPPErrorCode.ObjectNotFound;

    static DorterenSystem s_Current;

    /// <summary>The system, read from its data file on first use.</summary>
    public static DorterenSystem Current
    {
        get
        {
            lock (typeof(DorterenSystem))
            {
                if (s_Current == null)
                {
                    string path = Environment.GetEnvironmentVariable("FENNOTIX_SYSTEM")
                        ?? Path.Combine(Path.GetDirectoryName(new Uri(typeof(DorterenSystem).Assembly.CodeBase).LocalPath), "dorteren.txt");
                    s_Current = new DorterenSystem(File.ReadAllLines(path));
                }
                return s_Current;
            }
        }
    }

    DorterenSystem(string[] lines)
    {
        ConfigFile file = null;
        foreach (string raw in lines)
        {
            if (raw.Trim().Length == 0 || raw.TrimStart().StartsWith("#"))
                continue;
            if (char.IsWhiteSpace(raw[0]) && file != null)
            {
                file.Lines.Add(raw.Trim());
                continue;
            }
            string[] f = raw.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            string rest = f.Length > 4 ? string.Join(" ", f.Skip(4)) : null;
            file = null;
            switch (f[0])
            {
                case "host": Hosts.Add(new Host { Name = f[1], Ssl = f[2] == "ssl" }); break;
                case "account": Accounts.Add(new Account { Id = long.Parse(f[1]), Name = f[2], Password = f[3], Owner = rest }); break;
                case "device": Devices.Add(new Device { Id = long.Parse(f[1]), Account = long.Parse(f[2]), FirstName = f[3], LastName = rest }); break;
                case "group": Groups.Add(new Group { ISAddr = long.Parse(f[1]), Account = long.Parse(f[2]), Flags = (DpiGroupFlag)int.Parse(f[3]), Name = rest }); break;
                case "alias": Aliases.Add(new Alias { Id = f[1], IdKey = long.Parse(f[2]), Type = (DpiAliasType)Enum.Parse(typeof(DpiAliasType), f[3]) }); break;
                case "file": Files.Add(file = new ConfigFile { Name = f[1], DataVersion = long.Parse(f[2]) }); break;
                case "devconfig": DevConfig = f[1]; break;
                case "module": Modules.Add(new Module { Key = long.Parse(f[1]), State = (SsiModState)Enum.Parse(typeof(SsiModState), f[2]) }); break;
                case "testalarm":
                    TestAlarm = new _SsiAlarmData { code = uint.Parse(f[1]), module = (int)Enum.Parse(typeof(ModuleType), f[2]), location = uint.Parse(f[3]) };
                    break;
                case "failback": FailBack = f[1]; break;
                case "inbound":
                    Queue.Add(new Inbound { Account = f[1], Cookie = uint.Parse(f[2]), Kind = f[3], DevId = int.Parse(f[4]), EMsn = int.Parse(f[5]), Values = f.Skip(6).ToArray() });
                    break;
                default: throw new FormatException("Unknown line in the Dorteren system file: " + raw);
            }
        }
    }

    static DorterenClient Owner(ClientEvent* ev)
    {
        return (DorterenClient)Module1.ClientOf(ev);
    }

    /// <summary>Logs a client on. The outcome is always reported through exactly one connect event.</summary>
    public long Connect(TriClient c)
    {
        long code = 0;
        Host host = Hosts.Find(h => string.Equals(h.Name, c.Host, StringComparison.OrdinalIgnoreCase));
        Account account = Accounts.Find(a => string.Equals(a.Name, c.Id, StringComparison.OrdinalIgnoreCase));
        if (c.Connected)
            code = (long)TriPPErrorCode.AlreadyConnected;
        else if (host == null)
            code = (long)TriPPErrorCode.ServerHostNotFound;
        else if (host.Ssl != (c.Transport == TransportType.Ssl))
            code = (long)TriPPErrorCode.TransportMismatch;
        else if (account == null || account.Password != c.Password)
            code = (long)TriPPErrorCode.BadAccount;
        DorterenClient client = Owner(c.ConnEvent);
        if (code != 0)
        {
            client?.NotifyConnectFail(code);
            return 0;
        }
        c.Account = account;
        c.Connected = true;
        client?.NotifyConnect();
        return 0;
    }

    public long Disconnect(TriClient c)
    {
        if (!c.Connected)
            return (long)TriPPErrorCode.AlreadyDisconnected;
        EndSession(c);
        Owner(c.ConnEvent)?.NotifyDisconnect(0);
        return 0;
    }

    /// <summary>Ends a session: its monitors stop and a lock it holds is released.</summary>
    public void EndSession(TriClient c)
    {
        c.Connected = c.FileEvents = c.ModuleEvents = c.AlarmEvents = c.ServiceLevel = false;
        foreach (ConfigFile file in Files.Where(x => x.LockedBy == c))
        {
            file.LockedBy = null;
            FileEvent(file, SsiFileAction.FileRel);
        }
    }

    public void Detach(ClientEvent* ev)
    {
        foreach (TriClient c in Clients)
        {
            if (c.ConnEvent == ev) c.ConnEvent = null;
            if (c.ClientEvent == ev) c.ClientEvent = null;
        }
    }

    IEnumerable<SsiClient> Monitors(Func<TriClient, bool> watching)
    {
        return Clients.Where(c => c.Connected && watching(c)).Select(c => Module1.ClientOf(c.ClientEvent) as SsiClient).Where(s => s != null).ToList();
    }

    void FileEvent(ConfigFile file, SsiFileAction action)
    {
        foreach (SsiClient s in Monitors(c => c.FileEvents))
            s.NotifyFileEvent(file.Name, (int)action, file.DataVersion);
    }

    void SetModule(Module m, SsiModState state)
    {
        m.State = state;
        foreach (SsiClient s in Monitors(c => c.ModuleEvents))
            s.NotifyModuleEvent(m.Key, (int)state);
    }

    public long SetTestAlarm(TriClient c, byte level)
    {
        if (!c.Connected)
            return NoConnection;
        _SsiAlarmData alarm = TestAlarm;
        alarm.alarmLevel = level;
        alarm.alarmTime = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        TestAlarm = alarm;
        foreach (SsiClient s in Monitors(x => x.AlarmEvents))
            s.NotifyAlarmEvent(&alarm, 1);
        return 0;
    }

    /// <summary>The config file of that name in any letter case, or null.</summary>
    public ConfigFile FindFile(string name) { return Files.Find(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase)); }

    public long LockDevConfig(TriClient c)
    {
        if (!c.Connected)
            return NoConnection;
        ConfigFile file = FindFile(DevConfig);
        if (file == null)
            return (long)SsiErrorCode.FileNotFound;
        if (file.LockedBy != null && file.LockedBy != c)
            return (long)SsiErrorCode.FileLocked;
        file.LockedBy = c;
        FileEvent(file, SsiFileAction.FileLok);
        return 0;
    }

    /// <summary>Pause stops the running modules; resume restarts those the pause stopped.</summary>
    public long Pause(TriClient c, bool pause)
    {
        if (!c.Connected)
            return NoConnection;
        if (Paused == pause)
            return (long)SsiErrorCode.UnexpectedRequest;
        Paused = pause;
        foreach (Module m in Modules)
        {
            if (pause && m.State == SsiModState.ModRunning)
            {
                m.PausedFromRunning = true;
                SetModule(m, SsiModState.ModStopped);
            }
            else if (!pause && m.PausedFromRunning)
            {
                m.PausedFromRunning = false;
                SetModule(m, SsiModState.ModRunning);
            }
        }
        return 0;
    }

    public long FailBackNow(TriClient c)
    {
        if (!c.Connected)
            return NoConnection;
        if (FailBack == "notready")
            return (long)SsiErrorCode.FallbackNotReady;
        if (FailBack != "ready")
            return (long)SsiErrorCode.FallbackNotPossible;
        FailBack = "none";
        return 0;
    }

    public long Monitor(TriClient c, ref bool flag, bool watch)
    {
        if (!c.Connected)
            return NoConnection;
        flag = watch;
        return 0;
    }

    public uint CountDevices(TriClient c)
    {
        return c.Connected ? (uint)Devices.Count(d => c.CursorAccount == null || d.Account == c.CursorAccount) : 0;
    }

    public uint CountGroups(TriClient c)
    {
        return c.Connected ? (uint)Groups.Count(g => g.Account == c.Account.Id) : 0;
    }

    public long ResetDeviceCursor(TriClient c, long? account)
    {
        if (!c.Connected)
            return NoConnection;
        if (account != null && !Accounts.Any(a => a.Id == account))
            return NotFound;
        c.CursorAccount = account;
        return 0;
    }

    public long DelAlias(TriClient c, string aliasId)
    {
        if (!c.Connected)
            return NoConnection;
        return Aliases.RemoveAll(a => a.Id == aliasId) > 0 ? 0 : NotFound;
    }

    public long SetCookie(TriClient c, uint cookie)
    {
        if (!c.Connected)
            return NoConnection;
        c.Cookie = cookie;
        Deliver(c);
        return 0;
    }

    public long EnableServiceLevel(TriClient c, bool enable)
    {
        if (!c.Connected)
            return NoConnection;
        c.ServiceLevel = enable;
        Deliver(c);
        return 0;
    }

    /// <summary>
    /// Hands the queued inbound messages for the client's account and cookie to its MsgIClient (service level
    /// messages only while enabled). Each carries a transaction that the reply closes.
    /// </summary>
    public void Deliver(TriClient c)
    {
        MsgIClient client = Module1.ClientOf(c.ClientEvent) as MsgIClient;
        if (!c.Connected || client == null)
            return;
        foreach (Inbound m in Queue.Where(x => x.Account == c.Account.Name && x.Cookie == c.Cookie && (c.ServiceLevel || x.Kind != "ServiceLevel")).ToList())
        {
            Queue.Remove(m);
            Answered.Add(m);
            MsgIMessageKey key = new MsgIMessageKey(m.DevId, m.EMsn);
            MsgIRspTx_General rsp = new MsgIRspTx_General((CCmiRspTx_General*)Module1.NewHandle(m));
            long v1 = m.Values.Length > 0 && m.Kind != "LongMsg" && m.Kind != "LongRsp" ? long.Parse(m.Values[0]) : 0;
            switch (m.Kind)
            {
                case "MiscDataMsg": client.NotifyMiscDataMsg(key, v1, rsp); break;
                case "MiscDataRsp": client.NotifyMiscDataRsp(key, v1, rsp); break;
                case "LongMsg": client.NotifyLongMsg(key, Hex(m.Values[0]), rsp); break;
                case "LongRsp": client.NotifyLongRsp(key, Hex(m.Values[0]), rsp); break;
                case "MsgDelivered": client.NotifyMsgDelivered(key, v1, rsp); break;
                case "MsgXStatus": client.NotifyMsgXStatus(key, v1, rsp); break;
                case "ServiceLevel": client.NotifyServiceLevel(new MsgIServiceLevel(), rsp); break;
                case "AliasChanged": client.NotifyAliasChanged(v1, rsp); break;
                case "AddDataChng": client.NotifyAdditionalDataChanged(v1, long.Parse(m.Values[1]), rsp); break;
                default: throw new FormatException("Unknown inbound message kind " + m.Kind);
            }
        }
    }

    static byte[] Hex(string s)
    {
        return Enumerable.Range(0, s.Length / 2).Select(i => byte.Parse(s.Substring(2 * i, 2), NumberStyles.HexNumber)).ToArray();
    }
}
