// Stand-in for the native client library behind QUALARA.FennoTix, continued: the configuration file
// transfer (SsiClient.GetFile/PutFile) and the single group and device reads (DpiClient.GetGroup/
// GetDevice), played against the stand-in Dorteren system's files, groups and devices.
using System;
using System.Text;
using QUALARA.FennoTix;

internal static unsafe partial class Module1
{
    internal static long ssic_GetFile(CSsiClient* p, CfgFile file, bool lockFile) { return Run(p, (s, c) => s.GetFile(c, file, lockFile)); }
    internal static long ssic_PutFile(CSsiClient* p, CfgFile file, bool unlockFile) { return Run(p, (s, c) => s.PutFile(c, file, unlockFile)); }

    /// <summary>A group row: ISAddr +4, flags +8, name +12 (32 bytes), account +48.</summary>
    internal static long CDpiClient_GetGroup(CDpiClient* p, uint isAddr, GroupCollection** cltn)
    {
        DorterenSystem.Group g = null;
        long result = Run(p, (s, c) => s.FindGroup(c, isAddr, out g));
        if (result != 0)
            return result;
        byte* row = NewSingleRow(cltn, sizeof(DpiGroup));
        *(uint*)(row + 4) = (uint)g.ISAddr;
        *(int*)(row + 8) = (int)g.Flags;
        PutAnsi(row + 12, g.Name, 32);
        *(uint*)(row + 48) = (uint)g.Account;
        return 0;
    }

    /// <summary>A device row: id +4, first name +8 (16 bytes), last name +24 (16 bytes), account +124.</summary>
    internal static long CDpiClient_GetDevice(CDpiClient* p, uint deviceId, DeviceCollection** cltn)
    {
        DorterenSystem.Device d = null;
        long result = Run(p, (s, c) => s.FindDevice(c, deviceId, out d));
        if (result != 0)
            return result;
        byte* row = NewSingleRow(cltn, sizeof(DpiDevice));
        *(uint*)(row + 4) = (uint)d.Id;
        PutAnsi(row + 8, d.FirstName, 16);
        PutAnsi(row + 24, d.LastName, 16);
        *(uint*)(row + 124) = (uint)d.Account;
        return 0;
    }

    static byte* NewSingleRow(CollectionHeader** cltn, int rowSize)
    {
        *cltn = (CollectionHeader*)@new(sizeof(CollectionHeader) + rowSize);
        (*cltn)->m_MaxRowCnt = 1;
        AddRow(*cltn, rowSize);
        return (byte*)*cltn + sizeof(CollectionHeader);
    }

    static void PutAnsi(byte* at, string text, int size)
    {
        byte[] bytes = Encoding.Default.GetBytes(text ?? "");
        for (int i = 0; i < bytes.Length && i < size - 1; i++)
            at[i] = bytes[i];
    }
}

internal unsafe partial class DorterenSystem
{
    public partial class ConfigFile { public long License, MinReadGroup, MinWriteGroup, Version; }

    /// <summary>Hands a file's header and text to the client; with lockFile the client takes its lock.</summary>
    public long GetFile(TriClient c, CfgFile cfg, bool lockFile)
    {
        if (!c.Connected)
            return NoConnection;
        ConfigFile file = FindFile(cfg.Name);
        if (file == null)
            return (long)SsiErrorCode.FileNotFound;
        if (lockFile && file.LockedBy != null && file.LockedBy != c)
            return (long)SsiErrorCode.FileLocked;
        cfg.Parse(file.Lines);
        cfg.DataVersion = file.DataVersion;
        cfg.License = file.License;
        cfg.MinReadGroup = file.MinReadGroup;
        cfg.MinWriteGroup = file.MinWriteGroup;
        cfg.Version = file.Version;
        if (lockFile && file.LockedBy == null)
        {
            file.LockedBy = c;
            FileEvent(file, SsiFileAction.FileLok);
        }
        return 0;
    }

    /// <summary>
    /// A new name adds the file as it is. An existing file must be locked by this client; it takes
    /// the client's header and text, and its data version moves on by one.
    /// </summary>
    public long PutFile(TriClient c, CfgFile cfg, bool unlockFile)
    {
        if (!c.Connected)
            return NoConnection;
        ConfigFile file = FindFile(cfg.Name);
        SsiFileAction action = SsiFileAction.FileMod;
        if (file == null)
        {
            Files.Add(file = new ConfigFile { Name = cfg.Name, DataVersion = cfg.DataVersion });
            action = SsiFileAction.FileAdd;
        }
        else if (file.LockedBy != c)
            return (long)(file.LockedBy == null ? SsiErrorCode.FileNotLocked : SsiErrorCode.FileLocked);
        else
            file.DataVersion = cfg.DataVersion + 1;
        file.Lines = cfg.Lines();
        file.License = cfg.License;
        file.MinReadGroup = cfg.MinReadGroup;
        file.MinWriteGroup = cfg.MinWriteGroup;
        file.Version = cfg.Version;
        FileEvent(file, action);
        if (unlockFile && file.LockedBy == c)
        {
            file.LockedBy = null;
            FileEvent(file, SsiFileAction.FileRel);
        }
        return 0;
    }

    public long FindGroup(TriClient c, uint isAddr, out Group group)
    {
        group = c.Connected ? Groups.Find(g => g.ISAddr == isAddr && g.Account == c.Account.Id) : null;
        return !c.Connected ? NoConnection : group == null ? NotFound : 0;
    }

    public long FindDevice(TriClient c, uint deviceId, out Device device)
    {
        device = c.Connected ? Devices.Find(d => d.Id == deviceId) : null;
        return !c.Connected ? NoConnection : device == null ? NotFound : 0;
    }
}
