// Stand-in for the native client library behind QUALARA.FennoTix (its decompiled form, src/Module1*.cs,
// stays out of the build). It holds the functions the API files call, bare or as Module1.X, and plays
// them against the stand-in Dorteren system in DorterenSystem.cs. Native objects are HGlobal blocks or
// GCHandles; 0 means success, any other result is the failure code the API throws.
using System;
using System.Runtime.InteropServices;
using QUALARA.FennoTix;

internal static unsafe partial class Module1
{
    internal static void* @new(int size)
    {
        byte* p = (byte*)Marshal.AllocHGlobal(size);
        for (int i = 0; i < size; i++) p[i] = 0;
        return p;
    }

    internal static void delete(void* p) { Marshal.FreeHGlobal((IntPtr)p); }
    internal static void ReleaseBlock(void* p) { delete(p); }

    internal static void* NewHandle(object target) { return (void*)GCHandle.ToIntPtr(GCHandle.Alloc(target)); }
    static object Target(void* p) { return GCHandle.FromIntPtr((IntPtr)p).Target; }
    static void FreeHandle(void* p) { GCHandle.FromIntPtr((IntPtr)p).Free(); }

    static T Run<T>(ClientHandle* p, Func<DorterenSystem, TriClient, T> call)
    {
        DorterenSystem system = DorterenSystem.Current;
        lock (system) return call(system, (TriClient)Target(p));
    }

    // Event sinks: +0 holds the GCHandle of the managed client the callbacks go to.
    internal static ClientEvent* NewClientEvent(DorterenClient client)
    {
        ClientEvent* ev = (ClientEvent*)@new(sizeof(ClientEvent));
        ev->m_Client = (IntPtr)NewHandle(client);
        return ev;
    }

    internal static object ClientOf(ClientEvent* ev) { return ev == null ? null : Target((void*)ev->m_Client); }

    internal static void* DestroyClientEvent(ClientEvent* ev, uint flags)
    {
        DorterenSystem system = DorterenSystem.Current;
        lock (system) system.Detach(ev);
        FreeHandle((void*)ev->m_Client);
        if ((flags & 1U) != 0U) delete(ev);
        return ev;
    }

    internal static void sgc_DeleteClientEvent(ClientEvent* ev) { DestroyClientEvent(ev, 1); }
    internal static void sdic_DeleteClientEvent(ClientEvent* ev) { DestroyClientEvent(ev, 1); }
    internal static void ssic_DeleteClientEvent(ClientEvent* ev) { DestroyClientEvent(ev, 1); }

    // The native client of every kind.
    internal static void* NewTriClient(ModuleType module, TransportType transport, ClientEvent* connEvent)
    {
        TriClient c = new TriClient { Module = module, Transport = transport, ConnEvent = connEvent };
        DorterenSystem system = DorterenSystem.Current;
        lock (system) system.Clients.Add(c);
        return NewHandle(c);
    }

    internal static void ConfigureClient(CTriClient* p, sbyte* host, sbyte* id, sbyte* password)
    {
        Run(p, (s, c) => { c.Host = new string(host); c.Id = new string(id); c.Password = new string(password); return 0; });
    }

    internal static void SetClientEvent(CTriClient* p, ClientEvent* ev) { Run(p, (s, c) => { c.ClientEvent = ev; return 0; }); }

    static void FreeTriClient(ClientHandle* p)
    {
        Run(p, (s, c) => { s.EndSession(c); s.Clients.Remove(c); return 0; });
        FreeHandle(p);
    }

    internal static void sqic_FreeTriClient(SqiProxyHandle* p) { FreeTriClient(p); }
    internal static void sdic_FreeTriClient(SdiProxyHandle* p) { FreeTriClient(p); }
    internal static void ssic_FreeTriClient(SsiProxyHandle* p) { FreeTriClient(p); }
    internal static void CDpiClient_Dispose(NativeDpiProxy* p) { FreeTriClient(p); }
    internal static void ShutdownBdiClient(BdiClientState* p) { FreeTriClient(p); }
    internal static void ShutdownCmiClient(CmiClientState* p) { FreeTriClient(p); }

    internal static long Connect(ClientHandle* p) { return Run(p, (s, c) => s.Connect(c)); }
    internal static long sqic_Connect(SqiProxyHandle* p) { return Connect(p); }
    internal static long sdic_Connect(SdiProxyHandle* p) { return Connect(p); }
    internal static long ssic_Connect(SsiProxyHandle* p) { return Connect(p); }
    internal static long CDpiClient_Connect(NativeDpiProxy* p) { return Connect(p); }
    internal static long CBdiClient_Connect(BdiClientState* p) { return Connect(p); }
    internal static long TClientPair_P_CTX_Connect(CmiClientState* p) { return Run(p, (s, c) => { s.Connect(c); s.Deliver(c); return 0L; }); }

    internal static long CTriClient_Disconnect(CTriClient* p) { return Run(p, (s, c) => s.Disconnect(c)); }
    internal static long ssic_Disconnect(CTriClient* p) { return CTriClient_Disconnect(p); }

    // SSI
    internal static long ssic_SetTestAlarm(CSsiClient* p, byte level) { return Run(p, (s, c) => s.SetTestAlarm(c, level)); }
    internal static long ssic_LockDevConfig(CSsiClient* p) { return Run(p, (s, c) => s.LockDevConfig(c)); }
    internal static long ssic_SystemPause(CSsiClient* p) { return Run(p, (s, c) => s.Pause(c, true)); }
    internal static long ssic_SystemResume(CSsiClient* p) { return Run(p, (s, c) => s.Pause(c, false)); }
    internal static long ssic_SystemFailBack(CSsiClient* p) { return Run(p, (s, c) => s.FailBackNow(c)); }
    internal static uint ssic_MonitorFileEvents(CSsiClient* p, bool watch) { return Run(p, (s, c) => (uint)s.Monitor(c, ref c.FileEvents, watch)); }
    internal static uint ssic_MonitorModuleEvents(CSsiClient* p, bool watch) { return Run(p, (s, c) => (uint)s.Monitor(c, ref c.ModuleEvents, watch)); }
    internal static uint ssic_MonitorNewAlarmEvents(CSsiClient* p, bool watch) { return Run(p, (s, c) => (uint)s.Monitor(c, ref c.AlarmEvents, watch)); }

    // DPI
    internal static uint CDpiClient_GetNumAccounts(CDpiClient* p) { return Run(p, (s, c) => c.Connected ? (uint)s.Accounts.Count : 0U); }
    internal static uint CDpiClient_GetNumDevices(CDpiClient* p) { return Run(p, (s, c) => s.CountDevices(c)); }
    internal static uint CDpiClient_GetNumGroups(CDpiClient* p) { return Run(p, (s, c) => s.CountGroups(c)); }
    internal static uint CDpiClient_ResetDeviceCursor(CDpiClient* p) { return Run(p, (s, c) => (uint)s.ResetDeviceCursor(c, null)); }
    internal static uint CDpiClient_ResetDeviceForAcctCursor(CDpiClient* p, uint account) { return Run(p, (s, c) => (uint)s.ResetDeviceCursor(c, account)); }
    internal static uint CDpiClient_DelAlias(CDpiClient* p, sbyte* aliasId)
    {
        string alias = aliasId == null ? null : new string(aliasId);
        return Run(p, (s, c) => (uint)s.DelAlias(c, alias));
    }

    // CMI (Message I)
    internal static uint CCmiClient_SetCookie(CCmiClient* p, uint cookie) { return Run(p, (s, c) => (uint)s.SetCookie(c, cookie)); }
    internal static uint CCmiClient_EnableServiceLevel(CCmiClient* p, bool enable) { return Run(p, (s, c) => (uint)s.EnableServiceLevel(c, enable)); }

    /// <summary>Closes an inbound transaction with the client's return code.</summary>
    internal static void WrappedDispSetRtn(CCmiRspTx_General* rsp, uint code)
    {
        lock (DorterenSystem.Current) ((DorterenSystem.Inbound)Target(rsp)).Reply = code;
        FreeHandle(rsp);
    }

    // DPI collections: a header (MaxRowCnt rows of room at +16, CurRowCnt used at +20) with the rows
    // from +24. Adding a row clears the next free row and counts it.
    static void AddRow(CollectionHeader* c, int rowSize)
    {
        if (c->m_CurRowCnt >= c->m_MaxRowCnt)
            return;
        byte* row = (byte*)c + sizeof(CollectionHeader) + (long)c->m_CurRowCnt * rowSize;
        for (int i = 0; i < rowSize; i++) row[i] = 0;
        c->m_CurRowCnt++;
    }

    internal static void AccountCollection_AddRow(AccountCollection* c) { AddRow(c, sizeof(DpiAccount)); }
    internal static void DeviceCollection_AddRow(DeviceCollection* c) { AddRow(c, sizeof(DpiDevice)); }
    internal static void AliasCollection_AddRow(AliasCollection* c) { AddRow(c, sizeof(DpiAlias)); }
    internal static void MapEntry_AddRow(MapEntry* c) { AddRow(c, sizeof(DpiServicePlan)); }
    internal static void ReadTarget_AddRow(ReadTarget* c) { AddRow(c, sizeof(DpiRegion)); }
    internal static void CanGroupCollection_AddRow(CanGroupCollection* c) { AddRow(c, sizeof(DpiCanGroup)); }
    internal static void PacketEntry_AddRow(PacketEntry* c) { AddRow(c, sizeof(DpiStatusGroup)); }
    internal static void GroupCollection_AddRow(GroupCollection* c) { AddRow(c, sizeof(DpiGroup)); }
    internal static void EventEntry_AddRow(EventEntry* c) { AddRow(c, sizeof(DpiGroupCustomRsps)); }
    internal static void EncKeyCollection_AddRow(EncKeyCollection* c) { AddRow(c, sizeof(DpiEncKey)); }
    internal static void HandleListEntry_AddRow(HandleListEntry* c) { AddRow(c, sizeof(DpiHix)); }
    internal static void IndexEntry_AddRow(IndexEntry* c) { AddRow(c, sizeof(DpiScanGroup)); }

    // Cursors and accessors over native blocks that no public call hands out (SDI lists, string
    // lists, alias lookups, BDI records); they work on the layouts in NativeTypes.cs.
    internal static CSdiUpdate* CSdiUpdateList_NextUpdate(CSdiUpdateList* l)
    {
        if (l->m_Cursor >= l->m_Count) return null;
        CSdiUpdate* u = (CSdiUpdate*)@new(sizeof(CSdiUpdate));
        *u = l->m_Items[l->m_Cursor++];
        return u;
    }

    internal static void CSdiUpdateList_Rewind(CSdiUpdateList* l) { l->m_Cursor = 0; }
    internal static uint CSdiUpdateList_FieldCount(CSdiUpdateList* l) { return l->m_Count; }

    internal static CSdiLogMsg* CSdiLogMsgList_NextLogMsg(CSdiLogMsgList* l)
    {
        if (l->m_Cursor >= l->m_Count) return null;
        CSdiLogMsg* m = (CSdiLogMsg*)@new(sizeof(CSdiLogMsg));
        *m = l->m_Items[l->m_Cursor++];
        return m;
    }

    internal static void CSdiLogMsgList_Rewind(CSdiLogMsgList* l) { l->m_Cursor = 0; }
    internal static sbyte* CSgfStringList_NextString(CSgfStringList* l) { return l->m_Cursor < l->m_Count ? l->m_Items[l->m_Cursor++] : null; }
    internal static void CSgfStringList_Rewind(CSgfStringList* l) { l->m_Cursor = 0; }

    internal static byte GetAliasLookupAliasType(CmiAliasData* a) { return a->m_AliasType; }
    internal static void SetAliasLookupAliasType(CmiAliasData* a, byte type) { a->m_AliasType = type; }
    internal static uint GetAliasLookupAddress(CmiAliasData* a) { return a->m_Address; }
    internal static uint GetAliasLookupMsgDevCount(CmiAliasData* a) { return a->m_MsgDevCount; }
    internal static uint GetAliasLookupAliasRecCount(CmiAliasData* a) { return a->m_RecCount; }
    internal static CmiAliasData.AliasData* GetAliasLookupAliasRecAt(CmiAliasData* a, uint index) { return index < a->m_RecCount ? a->m_Recs + index : null; }
    internal static uint GetAliasLookupFlags(CmiAliasData* a) { return a->m_Flags; }
    internal static void SetAliasLookupFlags(CmiAliasData* a, uint flags) { a->m_Flags = flags; }

    // BDI record texts lie back to back from +56: dst, src, msg, sub, event, then 32-byte entries.
    internal static sbyte* GetFourthText(BdiRecord* r)
    {
        return r->subLen == 0 ? null : (sbyte*)(r->buffer + r->dstLen + r->srcLen + r->msgLen);
    }

    internal static sbyte* GetFifthText(BdiRecord* r)
    {
        return r->eventLen == 0 ? null : (sbyte*)(r->buffer + r->dstLen + r->srcLen + r->msgLen + r->subLen);
    }

    internal static sbyte* GetRecordEntryAt(BdiRecord* r, int index)
    {
        if (index < 0 || index >= r->mcrCnt) return null;
        return (sbyte*)(r->buffer + r->dstLen + r->srcLen + r->msgLen + r->subLen + r->eventLen + 32 * index);
    }
}
