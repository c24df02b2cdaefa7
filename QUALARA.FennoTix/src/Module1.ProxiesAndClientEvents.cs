/*
 * Lets managed code read and write native client, proxy and message objects at fixed byte offsets,
 * and forwards native event callbacks to managed SdiClient, DorterenClient and SsiClient objects.
 * Each client event keeps at offset 4 a GCHandle created by the matching Init…ClientHandle. The
 * On… handlers resolve that handle and call a Notify method, and the Delete/Destroy helpers free
 * it. Stop… and Is…ProxyRunning share a lock-guarded stopping byte in each proxy, so a Stop sets
 * the byte that later IsRunning calls read. Slots hold native pointers as 32-bit ints, and the
 * byte-swap helpers reverse integer byte order for XDR.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using QUALARA.FennoTix;

internal partial class Module1
{
    /// <summary>
    /// Reads the 32-bit int at byte offset 16 and returns it as unsigned, so a negative stored
    /// value comes back as a large uint.
    /// </summary>
    internal static unsafe uint GetGateTargetMaxCount(GateTarget* target) {
        uint count = (uint)(*(int*)((byte*)target + 16));
        return count;
    }

    /// <summary>
    /// Returns 0 when the byte at offset 12 is nonzero; otherwise multiplies the int at offset 20
    /// by 851 and adds 4, so a count of 3 gives 3 * 851 + 4 = 2557.
    /// </summary>
    internal static unsafe uint GetGateTargetImageSize(GateTarget* target) {
        uint size;
        if (*((byte*)target + 12) != 0) {
            size = 0U;
        } else {
            size = (uint)(*(int*)((byte*)target + 20) * 851 + 4);
        }
        return size;
    }

    /// <summary>
    /// Clears the first 4 bytes, which GetHookLinkChain later reads as the chain pointer, so a
    /// fresh holder yields a null chain.
    /// </summary>
    internal static unsafe HookLinkHolder* InitHookLinkHolder(HookLinkHolder* holder) {
        *(int*)holder = 0;
        return holder;
    }

    /// <summary>
    /// The holder keeps the chain address as a 32-bit int in its first field; this turns that int
    /// straight back into a pointer without checking it.
    /// </summary>
    internal static unsafe ChainHeader* GetHookLinkChain(HookLinkHolder* holder) {
        ChainHeader* chain = (ChainHeader*)(*(int*)holder);
        return chain;
    }

    /// <summary>
    /// Count and maximum sit side by side: count at offset 20, maximum at offset 16, the same
    /// layout the GateTarget and BufferEntry readers use.
    /// </summary>
    internal static unsafe uint GetChainHeaderCount(ChainHeader* header) {
        uint count = (uint)(*(int*)((byte*)header + 20));
        return count;
    }

    internal static unsafe uint GetChainHeaderMaxCount(ChainHeader* header) {
        uint count = (uint)(*(int*)((byte*)header + 16));
        return count;
    }

    /// <summary>
    /// Same rule as GetGateTargetImageSize with a multiplier of 4168: a nonzero byte 12 gives 0,
    /// else the count at offset 20 times 4168 plus 4, so a count of 2 gives 8340.
    /// </summary>
    internal static unsafe uint GetChainHeaderImageSize(ChainHeader* header) {
        uint size;
        if (*((byte*)header + 12) != 0) {
            size = 0U;
        } else {
            size = (uint)(*(int*)((byte*)header + 20) * 4168 + 4);
        }
        return size;
    }

    internal static unsafe uint GetBufferEntryCount(BufferEntry* entry) {
        uint count = (uint)(*(int*)((byte*)entry + 20));
        return count;
    }

    internal static unsafe uint GetBufferEntryMaxCount(BufferEntry* entry) {
        uint count = (uint)(*(int*)((byte*)entry + 16));
        return count;
    }

    /// <summary>
    /// Same rule with a multiplier of 36: a nonzero byte 12 gives 0, otherwise a count of 10 gives
    /// 10 * 36 + 4 = 364.
    /// </summary>
    internal static unsafe uint GetBufferEntryImageSize(BufferEntry* entry) {
        uint size;
        if (*((byte*)entry + 12) != 0) {
            size = 0U;
        } else {
            size = (uint)(*(int*)((byte*)entry + 20) * 36 + 4);
        }
        return size;
    }

    /// <summary>
    /// Zeroes the first int so the handle starts out holding no pointer.
    /// </summary>
    internal static unsafe OdaHandle* InitOdaHandle(OdaHandle* handle) {
        *(int*)handle = 0;
        return handle;
    }

    /// <summary>
    /// The byte at 480 decides whether the lock at 456 is used at all; if it is zero, the stopping
    /// byte at 481 is left untouched and only the release steps run.
    /// </summary>
    internal static unsafe void StopDpiProxy(NativeDpiProxy* proxy) {
        bool locked = false;
        if (*((byte*)proxy + 480) != 0) {
            try {
                // The stopping byte at 481 is written only while the critical section is held,
                // matching IsDpiProxyRunning, which reads it under the same lock.
                EnterCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)proxy + 456));
                locked = true;
                *((byte*)proxy + 481) = 1;
            } finally {
                // locked is set only after EnterCriticalSection returns, so the finally leaves the
                // section only if it was actually entered.
                if (locked) {
                    LeaveCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)proxy + 456));
                }
            }
        }
        // These run whether or not the flag was set, and in this order: saa gets the proxy as a
        // CTriClient before ReleaseEndpoint is called on the same address as a CTriEndpoint.
        saa((CTriClient*)proxy);
        ReleaseEndpoint((CTriEndpoint*)proxy);
    }

    /// <summary>
    /// Passes the proxy to mvx reinterpreted as a NativeDpiProxy; nothing else is done here.
    /// </summary>
    internal static unsafe void DisposeDpiClientProxy(DpiClientDotNetProxy* proxy) {
        mvx((NativeDpiProxy*)proxy);
    }

    /// <summary>
    /// Starts from stopping = true, so a proxy whose byte at 480 is zero reports not running
    /// without taking the lock; otherwise it reports running until StopDpiProxy has set the byte at
    /// 481.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDpiProxyRunning(NativeDpiProxy* proxy) {
        bool locked = false;
        bool stopping = true;
        if (*((byte*)proxy + 480) != 0) {
            try {
                EnterCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)proxy + 456));
                locked = true;
                stopping = *((byte*)proxy + 481) != 0;
            } finally {
                if (locked) {
                    LeaveCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)proxy + 456));
                }
            }
        }
        return !stopping;
    }

    /// <summary>
    /// Returns the first int of the update as unsigned; GetSdiUpdateField4 reads the next 4 bytes
    /// the same way.
    /// </summary>
    internal static unsafe uint GetSdiUpdateField0(CSdiUpdate* update) {
        uint value = (uint)(*(int*)update);
        return value;
    }

    internal static unsafe uint GetSdiUpdateField4(CSdiUpdate* update) {
        uint value = (uint)(*(int*)((byte*)update + 4));
        return value;
    }

    /// <summary>
    /// The list count is stored as an int at offset 44.
    /// </summary>
    internal static unsafe uint GetSdiUpdateListCount(CSdiUpdateList* list) {
        uint count = (uint)(*(int*)((byte*)list + 44));
        return count;
    }

    internal static unsafe uint GetSdiLogMsgField0(CSdiLogMsg* logMsg) {
        uint value = (uint)(*(int*)logMsg);
        return value;
    }

    /// <summary>
    /// The text address is held as a 32-bit int at offset 8 and is returned as a raw pointer, not
    /// copied into managed memory.
    /// </summary>
    internal static unsafe sbyte* GetSdiLogMsgText(CSdiLogMsg* logMsg) {
        sbyte* text = (sbyte*)(*(int*)((byte*)logMsg + 8));
        return text;
    }

    /// <summary>
    /// Frees the GCHandle kept at offset 4 and, only when bit 0 of flags is set, also releases the
    /// event object with delete; the pointer is returned either way, so flags 0 only frees the
    /// handle and flags 1 does both.
    /// </summary>
    internal static unsafe void* DeleteSdiClientEvent(SdiClientEvent* clientEvent, uint flags) {
        FreeSdiClientHandle((SdiClientHandle*)((byte*)clientEvent + 4));
        if ((flags & 1U) != 0U) {
            delete((void*)clientEvent);
        }
        return (void*)clientEvent;
    }

    /// <summary>
    /// Frees only the handle at offset 4 and does not release the event memory.
    /// </summary>
    internal static unsafe void DestroySdiClientEvent(SdiClientEvent* clientEvent) {
        FreeSdiClientHandle((SdiClientHandle*)((byte*)clientEvent + 4));
    }

    /// <summary>
    /// Each On… handler reads the int at offset 4, which InitSdiClientHandle filled, turns it back
    /// into a GCHandle and forwards the call to the SdiClient it keeps alive; the update pointer is
    /// wrapped in a new SdiUpdate.
    /// </summary>
    internal static unsafe void OnSdiUpdate(SdiClientEvent* clientEvent, CSdiUpdate* updateP) {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)((byte*)clientEvent + 4));
        ((SdiClient)handle.Target).NotifyUpdate(new SdiUpdate(updateP));
    }

    internal static unsafe void OnSdiPageClose(SdiClientEvent* clientEvent, int pageNum) {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)((byte*)clientEvent + 4));
        ((SdiClient)handle.Target).NotifyPageClose(pageNum);
    }

    /// <summary>
    /// Log messages go through NotifyUpdate, the same entry point OnSdiUpdate uses, wrapped in
    /// SdiLogMsg instead of SdiUpdate.
    /// </summary>
    internal static unsafe void OnSdiLogMsg(SdiClientEvent* clientEvent, CSdiLogMsg* logMsgP) {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)((byte*)clientEvent + 4));
        ((SdiClient)handle.Target).NotifyUpdate(new SdiLogMsg(logMsgP));
    }

    internal static unsafe void OnSdiFileClose(SdiClientEvent* clientEvent, int fileNum) {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)((byte*)clientEvent + 4));
        ((SdiClient)handle.Target).NotifyFileClose(fileNum);
    }

    /// <summary>
    /// GCHandle.Alloc with no type argument makes a normal handle that keeps the client reachable
    /// from native memory until FreeSdiClientHandle; the handle value is narrowed to a 32-bit int
    /// to fit the slot.
    /// </summary>
    internal static unsafe SdiClientHandle* InitSdiClientHandle(SdiClientHandle* handle, SdiClient client) {
        IntPtr ptr = (IntPtr)GCHandle.Alloc((object)client);
        *(int*)handle = (int)ptr.ToPointer();
        return handle;
    }

    /// <summary>
    /// Frees the handle and then zeroes the slot so the freed value is not left behind;
    /// GCHandle.Free must not be repeated on the same handle, so each handle from
    /// InitSdiClientHandle should pass through here once.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void FreeSdiClientHandle(SdiClientHandle* handle) {
        GCHandle gcHandle = (GCHandle)new IntPtr(*(int*)handle);
        gcHandle.Free();
        *(int*)handle = 0;
    }

    /// <summary>
    /// Resolves the slot back to its client without freeing the handle; the cast throws
    /// InvalidCastException if the target is of another type.
    /// </summary>
    internal static unsafe SdiClient GetSdiClient(SdiClientHandle* handle) {
        GCHandle gcHandle = (GCHandle)new IntPtr(*(int*)handle);
        return (SdiClient)gcHandle.Target;
    }

    /// <summary>
    /// Reads the list pointer stored as an int in the slot's first field.
    /// </summary>
    internal static unsafe CSgfStringList* GetStringList(StringListSlot* slot) {
        CSgfStringList* list = (CSgfStringList*)(*(int*)slot);
        return list;
    }

    /// <summary>
    /// Both ResetPairHead helpers hand target and source to mes as std._Iterator_base pointers and
    /// return target so calls can be chained.
    /// </summary>
    internal static unsafe IteratorAdapter* ResetPairHeadA(IteratorAdapter* target, IteratorAdapter* source) {
        mes((std._Iterator_base*)target, (std._Iterator_base*)source);
        return target;
    }

    internal static unsafe PairHeadF* ResetPairHeadF(PairHeadF* target, PairHeadF* source) {
        mes((std._Iterator_base*)target, (std._Iterator_base*)source);
        return target;
    }

    /// <summary>
    /// Same protocol as StopDpiProxy: only if byte 480 is set, byte 481 is raised under the lock at
    /// 456, and then saa and ReleaseEndpoint run.
    /// </summary>
    internal static unsafe void StopSdiProxy(SdiProxyHandle* proxy) {
        bool locked = false;
        if (*((byte*)proxy + 480) != 0) {
            try {
                EnterCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)proxy + 456));
                locked = true;
                *((byte*)proxy + 481) = 1;
            } finally {
                if (locked) {
                    LeaveCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)proxy + 456));
                }
            }
        }
        saa((CTriClient*)proxy);
        ReleaseEndpoint((CTriEndpoint*)proxy);
    }

    /// <summary>
    /// Hands the proxy to mxx as an SdiProxyHandle.
    /// </summary>
    internal static unsafe void DisposeSdiClientProxy(SdiClientDotNetProxy* proxy) {
        mxx((SdiProxyHandle*)proxy);
    }

    internal static unsafe CSdiUpdateList* GetUpdateList(UpdateListSlot* slot) {
        CSdiUpdateList* list = (CSdiUpdateList*)(*(int*)slot);
        return list;
    }

    internal static unsafe CSdiLogMsgList* GetLogMsgList(LogListSlot* slot) {
        CSdiLogMsgList* list = (CSdiLogMsgList*)(*(int*)slot);
        return list;
    }

    /// <summary>
    /// Returns false when byte 480 is zero; otherwise returns true until StopSdiProxy has written
    /// byte 481, reading it under the lock at 456.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSdiProxyRunning(SdiProxyHandle* proxy) {
        bool locked = false;
        bool stopping = true;
        if (*((byte*)proxy + 480) != 0) {
            try {
                EnterCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)proxy + 456));
                locked = true;
                stopping = *((byte*)proxy + 481) != 0;
            } finally {
                if (locked) {
                    LeaveCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)proxy + 456));
                }
            }
        }
        return !stopping;
    }

    /// <summary>
    /// _stricmp compares two null-terminated strings ignoring case and returns a negative, zero or
    /// positive int; "ABC" and "abc" give 0.
    /// </summary>
    internal static unsafe int SgfStrICmp(sbyte* s1P, sbyte* s2P) {
        int result = _stricmp(s1P, s2P);
        return result;
    }

    /// <summary>
    /// Follows the Sdi pattern: the GCHandle at offset 4 is freed, and bit 0 of flags decides
    /// whether delete also releases the object.
    /// </summary>
    internal static unsafe void* DeleteDorterenClientEvent(DorterenClientEvent* clientEvent, uint flags) {
        FreeDorterenClientHandle((DorterenClientHandle*)((byte*)clientEvent + 4));
        if ((flags & 1U) != 0U) {
            delete((void*)clientEvent);
        }
        return (void*)clientEvent;
    }

    internal static unsafe void DestroyDorterenClientEvent(DorterenClientEvent* clientEvent) {
        FreeDorterenClientHandle((DorterenClientHandle*)((byte*)clientEvent + 4));
    }

    /// <summary>
    /// Resolves the DorterenClient from the handle at offset 4, which InitDorterenClientHandle
    /// stored; the handlers below do the same for their events, passing failure and result codes
    /// through unchanged.
    /// </summary>
    internal static unsafe void OnConnect(DorterenClientEvent* clientEvent) {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)((byte*)clientEvent + 4));
        ((DorterenClient)handle.Target).NotifyConnect();
    }

    internal static unsafe void OnConnectFail(DorterenClientEvent* clientEvent, int failCode) {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)((byte*)clientEvent + 4));
        ((DorterenClient)handle.Target).NotifyConnectFail(failCode);
    }

    internal static unsafe void OnBreak(DorterenClientEvent* clientEvent) {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)((byte*)clientEvent + 4));
        ((DorterenClient)handle.Target).NotifyBreak();
    }

    internal static unsafe void OnReconnect(DorterenClientEvent* clientEvent) {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)((byte*)clientEvent + 4));
        ((DorterenClient)handle.Target).NotifyReconnect();
    }

    internal static unsafe void OnDisconnect(DorterenClientEvent* clientEvent, int resultCode) {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)((byte*)clientEvent + 4));
        ((DorterenClient)handle.Target).NotifyDisconnect(resultCode);
    }

    internal static unsafe void OnDisconnectFail(DorterenClientEvent* clientEvent, int resultCode) {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)((byte*)clientEvent + 4));
        ((DorterenClient)handle.Target).NotifyDisconnectFail(resultCode);
    }

    /// <summary>
    /// A normal GCHandle keeps the DorterenClient reachable until FreeDorterenClientHandle frees it
    /// and zeroes the slot.
    /// </summary>
    internal static unsafe DorterenClientHandle* InitDorterenClientHandle(DorterenClientHandle* handle, DorterenClient client) {
        IntPtr ptr = (IntPtr)GCHandle.Alloc((object)client);
        *(int*)handle = (int)ptr.ToPointer();
        return handle;
    }

    [DebuggerStepThrough]
    internal static unsafe void FreeDorterenClientHandle(DorterenClientHandle* handle) {
        GCHandle gcHandle = (GCHandle)new IntPtr(*(int*)handle);
        gcHandle.Free();
        *(int*)handle = 0;
    }

    internal static unsafe DorterenClient GetDorterenClient(DorterenClientHandle* handle) {
        GCHandle gcHandle = (GCHandle)new IntPtr(*(int*)handle);
        return (DorterenClient)gcHandle.Target;
    }

    /// <summary>
    /// Pages start 28 bytes into the set and lie 1024 * 4 = 4096 bytes apart, so page 2 begins at
    /// 28 + 8192 = 8220; PageNum is not checked against any page count.
    /// </summary>
    internal static unsafe uint* GetPageData(SqiPageSet* pageSet, uint PageNum) {
        uint* page = (uint*)((byte*)pageSet + 28 + (int)(PageNum * 1024U * 4U));
        return page;
    }

    /// <summary>
    /// The page set data pointer is the int at offset 4 of the CSqiPageSet.
    /// </summary>
    internal static unsafe SqiPageSet* GetPageSetData(CSqiPageSet* pageSet) {
        SqiPageSet* data = (SqiPageSet*)(*(int*)((byte*)pageSet + 4));
        return data;
    }

    /// <summary>
    /// Uses the same 28 + PageNum * 4096 address as GetPageData, typed as a subzone record instead
    /// of a uint array.
    /// </summary>
    internal static unsafe SgfStatData_Subzone* GetSubzonePage(SqiPageSet* SetP, uint PageNum) {
        SgfStatData_Subzone* page = (SgfStatData_Subzone*)((byte*)SetP + 28 + (int)(PageNum * 1024U * 4U));
        return page;
    }

    internal static unsafe PageSetSlot* InitPageSetSlot(PageSetSlot* slot) {
        *(int*)slot = 0;
        return slot;
    }

    internal static unsafe CSqiPageSet* GetPageSet(PageSetSlot* slot) {
        CSqiPageSet* pageSet = (CSqiPageSet*)(*(int*)slot);
        return pageSet;
    }

    /// <summary>
    /// Sqi proxies keep these fields 4 bytes further in: the enable byte at 484, the lock at 460
    /// and the stopping byte at 485; the order of steps matches StopDpiProxy.
    /// </summary>
    internal static unsafe void StopSqiProxy(SqiProxyHandle* proxy) {
        bool locked = false;
        if (*((byte*)proxy + 484) != 0) {
            try {
                EnterCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)proxy + 460));
                locked = true;
                *((byte*)proxy + 485) = 1;
            } finally {
                if (locked) {
                    LeaveCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)proxy + 460));
                }
            }
        }
        saa((CTriClient*)proxy);
        ReleaseEndpoint((CTriEndpoint*)proxy);
    }

    /// <summary>
    /// Hands the proxy to mzf as an SqiProxyHandle.
    /// </summary>
    internal static unsafe void DisposeSqiClientProxy(SqiClientDotNetProxy* proxy) {
        mzf((SqiProxyHandle*)proxy);
    }

    /// <summary>
    /// Reads the same three fields as StopSqiProxy: false if byte 484 is zero, otherwise the
    /// inverse of byte 485, read under the lock at 460.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSqiProxyRunning(SqiProxyHandle* proxy) {
        bool locked = false;
        bool stopping = true;
        if (*((byte*)proxy + 484) != 0) {
            try {
                EnterCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)proxy + 460));
                locked = true;
                stopping = *((byte*)proxy + 485) != 0;
            } finally {
                if (locked) {
                    LeaveCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)proxy + 460));
                }
            }
        }
        return !stopping;
    }

    /// <summary>
    /// Frees the SsiClient handle at offset 4, then releases the event memory only when bit 0 of
    /// flags is set.
    /// </summary>
    internal static unsafe void* DeleteSsiClientEvent(SsiClientEvent* clientEvent, uint flags) {
        FreeSsiClientHandle((SsiClientHandle*)((byte*)clientEvent + 4));
        if ((flags & 1U) != 0U) {
            delete((void*)clientEvent);
        }
        return (void*)clientEvent;
    }

    internal static unsafe void DestroySsiClientEvent(SsiClientEvent* clientEvent) {
        FreeSsiClientHandle((SsiClientHandle*)((byte*)clientEvent + 4));
    }

    /// <summary>
    /// The file name is copied into a new managed string from its null-terminated bytes before
    /// NotifyFileEvent runs; action and dataVersion are passed through as given.
    /// </summary>
    internal static unsafe void OnSsiFileEvent(SsiClientEvent* clientEvent, sbyte* fileNameP, int action, int dataVersion) {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)((byte*)clientEvent + 4));
        ((SsiClient)handle.Target).NotifyFileEvent(new string(fileNameP), action, dataVersion);
    }

    internal static unsafe void OnSsiModuleEvent(SsiClientEvent* clientEvent, int key, int state) {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)((byte*)clientEvent + 4));
        ((SsiClient)handle.Target).NotifyModuleEvent(key, state);
    }

    /// <summary>
    /// The alarm pointer and count go to NotifyAlarmEvent unchanged, so the managed side reads
    /// numAlarms records directly from native memory.
    /// </summary>
    internal static unsafe void OnSsiAlarmEvent(SsiClientEvent* clientEvent, _SsiAlarmData* alarms, int numAlarms) {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)((byte*)clientEvent + 4));
        ((SsiClient)handle.Target).NotifyAlarmEvent(alarms, numAlarms);
    }

    internal static unsafe void OnSsiSystemBackup(SsiClientEvent* clientEvent, int resultCode) {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)((byte*)clientEvent + 4));
        ((SsiClient)handle.Target).NotifySystemBackup(resultCode);
    }

    internal static unsafe void OnSsiSystemRestore(SsiClientEvent* clientEvent, int resultCode) {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)((byte*)clientEvent + 4));
        ((SsiClient)handle.Target).NotifySystemRestore(resultCode);
    }

    /// <summary>
    /// Keeps the SsiClient reachable through a normal GCHandle, stored as an int in the slot, until
    /// FreeSsiClientHandle frees it.
    /// </summary>
    internal static unsafe SsiClientHandle* InitSsiClientHandle(SsiClientHandle* handle, SsiClient client) {
        IntPtr ptr = (IntPtr)GCHandle.Alloc((object)client);
        *(int*)handle = (int)ptr.ToPointer();
        return handle;
    }

    [DebuggerStepThrough]
    internal static unsafe void FreeSsiClientHandle(SsiClientHandle* handle) {
        GCHandle gcHandle = (GCHandle)new IntPtr(*(int*)handle);
        gcHandle.Free();
        *(int*)handle = 0;
    }

    internal static unsafe SsiClient GetSsiClient(SsiClientHandle* handle) {
        GCHandle gcHandle = (GCHandle)new IntPtr(*(int*)handle);
        return (SsiClient)gcHandle.Target;
    }

    internal static unsafe CfgFile* GetCfgFile(CfgFileSlot* slot) {
        CfgFile* file = (CfgFile*)(*(int*)slot);
        return file;
    }

    internal static unsafe CSsiAlarmSummary* GetAlarmSummary(AlarmSummarySlot* slot) {
        CSsiAlarmSummary* summary = (CSsiAlarmSummary*)(*(int*)slot);
        return summary;
    }

    /// <summary>
    /// Same stop protocol as StopDpiProxy, with the lock at 456 and the flags at 480 and 481.
    /// </summary>
    internal static unsafe void StopSsiProxy(SsiProxyHandle* proxy) {
        bool locked = false;
        if (*((byte*)proxy + 480) != 0) {
            try {
                EnterCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)proxy + 456));
                locked = true;
                *((byte*)proxy + 481) = 1;
            } finally {
                if (locked) {
                    LeaveCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)proxy + 456));
                }
            }
        }
        saa((CTriClient*)proxy);
        ReleaseEndpoint((CTriEndpoint*)proxy);
    }

    /// <summary>
    /// The client argument is not used; only RspP and a fixed constant are passed to rrt.
    /// </summary>
    internal static unsafe void ReplyGeneral(CSsiClient* client, CSsiRspTx_General* RspP) {
        rrt(RspP, 1092616221U);
    }

    /// <summary>
    /// Casts the result of Tri_Stop to int; GetClientCount does the same with Tri_ClientCount.
    /// </summary>
    internal static int StopTri() {
        int result = (int)Tri_Stop();
        return result;
    }

    internal static int GetClientCount() {
        int count = (int)Tri_ClientCount();
        return count;
    }

    /// <summary>
    /// Always returns 2, whatever the state.
    /// </summary>
    internal static int GetInterfaceVersion() {
        int version = 2;
        return version;
    }

    internal static unsafe void DisposeSsiClientProxy(SsiClientDotNetProxy* proxy) {
        nbo((SsiProxyHandle*)proxy);
    }

    /// <summary>
    /// Stores the pointer and, if it is non-null, increments the endpoint's count at offset 96
    /// through AddEndpointRef; ReleaseSsiClientSlot is the matching call on the way out.
    /// </summary>
    internal static unsafe SsiClientSlot* InitSsiClientSlot(SsiClientSlot* slot, CSsiClient* pT) {
        *(int*)slot = (int)pT;
        if (*(int*)slot != 0) {
            AddEndpointRef((CTriEndpoint*)(*(int*)slot));
        }
        return slot;
    }

    /// <summary>
    /// Calls ReleaseEndpoint only for a non-null pointer and leaves the stored pointer in place.
    /// </summary>
    internal static unsafe void ReleaseSsiClientSlot(SsiClientSlot* slot) {
        if (*(int*)slot != 0) {
            ReleaseEndpoint((CTriEndpoint*)(*(int*)slot));
        }
    }

    /// <summary>
    /// Returns false when byte 480 is zero, otherwise the inverse of byte 481, read under the lock
    /// at 456 that StopSsiProxy also takes.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSsiProxyRunning(SsiProxyHandle* proxy) {
        bool locked = false;
        bool stopping = true;
        if (*((byte*)proxy + 480) != 0) {
            try {
                EnterCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)proxy + 456));
                locked = true;
                stopping = *((byte*)proxy + 481) != 0;
            } finally {
                if (locked) {
                    LeaveCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)proxy + 456));
                }
            }
        }
        return !stopping;
    }

    /// <summary>
    /// Subtracts the first int from the second, so the result is positive when the first is smaller
    /// and a sort using it puts larger values first; for 3 and 7 it returns 7 - 3 = 4.
    /// </summary>
    internal static unsafe int CompareDescending(void* p1, void* p2) {
        int result = *(int*)p2 - *(int*)p1;
        return result;
    }

    /// <summary>
    /// Each alarm and error takes 128 bytes after the first 16464 bytes; 3 alarms and 2 errors give
    /// 5 * 128 + 16464 = 17104.
    /// </summary>
    internal static int GetSystemImageSize(uint _AlarmCount, uint _ErrorCount) {
        int size = (int)(_AlarmCount + _ErrorCount) * 128 + 16464;
        return size;
    }

    /// <summary>
    /// Alarm messages start right after the first 16464 bytes.
    /// </summary>
    internal static unsafe MessageCode* GetAlarmMessages(SystemImage* image) {
        MessageCode* messages = (MessageCode*)((byte*)image + 16464);
        return messages;
    }

    /// <summary>
    /// Error messages follow as many 128-byte entries as the int at offset 72 holds; with 3 there
    /// they start at 16464 + 384 = 16848, which fits GetSystemImageSize only if that int equals the
    /// alarm count.
    /// </summary>
    internal static unsafe MessageCode* GetErrorMessages(SystemImage* image) {
        MessageCode* messages = (MessageCode*)((byte*)image + 16464 + *(int*)((byte*)image + 72) * 128);
        return messages;
    }

    internal static unsafe ProcBuffer* GetProcBuffer(ProcBufHandle* handle) {
        ProcBuffer* buffer = (ProcBuffer*)(*(int*)handle);
        return buffer;
    }

    /// <summary>
    /// Same read as GetCfgFile.
    /// </summary>
    internal static unsafe CfgFile* DerefCfgFile(CfgFileSlot* slot) {
        CfgFile* file = (CfgFile*)(*(int*)slot);
        return file;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CfgFileSlotNotEquals(CfgFileSlot* slot, CfgFile* pT) {
        return (CfgFile*)(*(int*)slot) != pT;
    }

    internal static unsafe CfgNodeSlot* InitCfgNodeSlot(CfgNodeSlot* slot) {
        *(int*)slot = 0;
        return slot;
    }

    /// <summary>
    /// Calls ptj on the stored node if there is one and leaves the slot value unchanged.
    /// </summary>
    internal static unsafe void ReleaseCfgNodeSlot(CfgNodeSlot* slot) {
        if (*(int*)slot != 0) {
            ptj((CfgNode*)(*(int*)slot));
        }
    }

    /// <summary>
    /// Skips everything when the new pointer equals the current one, so reassigning the same node
    /// never calls ptj on it before pti; otherwise ptj runs on the old non-null node, the new one
    /// is stored, pti runs on it if it is non-null, and the stored node is returned.
    /// </summary>
    internal static unsafe CfgNode* AssignCfgNodeSlot(CfgNodeSlot* slot, CfgNode* pT) {
        if ((CfgNode*)(*(int*)slot) != pT) {
            if (*(int*)slot != 0) {
                ptj((CfgNode*)(*(int*)slot));
            }
            *(int*)slot = (int)pT;
            if (*(int*)slot != 0) {
                pti((CfgNode*)(*(int*)slot));
            }
        }
        CfgNode* node = (CfgNode*)(*(int*)slot);
        return node;
    }

    internal static unsafe CfgNode* GetCfgNode(CfgNodeSlot* slot) {
        CfgNode* node = (CfgNode*)(*(int*)slot);
        return node;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CfgNodeSlotEquals(CfgNodeSlot* slot, CfgNode* pT) {
        return (CfgNode*)(*(int*)slot) == pT;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CfgNodeSlotNotEquals(CfgNodeSlot* slot, CfgNode* pT) {
        return (CfgNode*)(*(int*)slot) != pT;
    }

    internal static unsafe CfgValueSlot* InitCfgValueSlot(CfgValueSlot* slot) {
        *(int*)slot = 0;
        return slot;
    }

    internal static unsafe void ReleaseCfgValueSlot(CfgValueSlot* slot) {
        if (*(int*)slot != 0) {
            ptj((CfgValue*)(*(int*)slot));
        }
    }

    /// <summary>
    /// Same order as AssignCfgNodeSlot: an unchanged pointer does nothing, otherwise ptj runs on
    /// the old value, the new one is stored, then pti runs on it.
    /// </summary>
    internal static unsafe CfgValue* AssignCfgValueSlot(CfgValueSlot* slot, CfgValue* pT) {
        if ((CfgValue*)(*(int*)slot) != pT) {
            if (*(int*)slot != 0) {
                ptj((CfgValue*)(*(int*)slot));
            }
            *(int*)slot = (int)pT;
            if (*(int*)slot != 0) {
                pti((CfgValue*)(*(int*)slot));
            }
        }
        CfgValue* value = (CfgValue*)(*(int*)slot);
        return value;
    }

    internal static unsafe CfgValue* GetCfgValue(CfgValueSlot* slot) {
        CfgValue* value = (CfgValue*)(*(int*)slot);
        return value;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CfgValueSlotNotEquals(CfgValueSlot* slot, CfgValue* pT) {
        return (CfgValue*)(*(int*)slot) != pT;
    }

    /// <summary>
    /// The name is ignored and only the first int is cleared; the destroy helpers below do nothing.
    /// </summary>
    internal static unsafe ACE_Null_Mutex* InitNullMutex(ACE_Null_Mutex* mutex, sbyte* name) {
        *(int*)mutex = 0;
        return mutex;
    }

    internal static unsafe void DestroyNullMutex(ACE_Null_Mutex* mutex) {
    }

    internal static unsafe void DestroyNullLock(NullLock* nullLock) {
    }

    /// <summary>
    /// Stores the mutex pointer as an int in the condition's first field; name and arg are not
    /// used.
    /// </summary>
    internal static unsafe ACE_Null_Condition* InitNullCondition(ACE_Null_Condition* condition, ACE_Null_Mutex* m, sbyte* name, void* arg) {
        *(int*)condition = (int)m;
        return condition;
    }

    internal static unsafe void DestroyNullCondition(ACE_Null_Condition* condition) {
    }

    /// <summary>
    /// Reverses all four bytes by swapping the bytes of each 16-bit half and then exchanging the
    /// halves: 0x11223344 becomes 0x44332211. The swap is unconditional, whatever the host byte
    /// order.
    /// </summary>
    internal static unsafe void SgfByteSwap(uint* vP) {
        uint value = *vP;
        uint low = value & 0xFFFFU;
        uint high = value >> 16;
        *vP = ((low & 0xFFU) << 8 | (low & 0xFF00U) >> 8) << 16 | ((high & 0xFFU) << 8 | (high & 0xFF00U) >> 8);
    }

    /// <summary>
    /// Swaps the two bytes, so 0x1234 becomes 0x3412.
    /// </summary>
    internal static unsafe void SgfByteSwap(ushort* vP) {
        ushort value = *vP;
        *vP = (ushort)((value & 0xFF) << 8 | (value & 0xFF00) >> 8);
    }

    /// <summary>
    /// The value overloads defer to SgfByteSwapSC and return a swapped copy without touching
    /// memory.
    /// </summary>
    internal static uint SgfByteSwap(uint v) {
        uint result = SgfByteSwapSC(v);
        return result;
    }

    internal static ushort SgfByteSwap(ushort v) {
        ushort result = SgfByteSwapSC(v);
        return result;
    }

    /// <summary>
    /// XDR conversion in either direction is the same byte reversal, and swapping twice restores
    /// the original, so the ToXdr and FromXdr helpers differ only in name.
    /// </summary>
    internal static unsafe void SgfToXdr(uint* vP) {
        SgfByteSwap(vP);
    }

    internal static unsafe void SgfToXdr(ushort* vP) {
        ushort value = *vP;
        *vP = (ushort)((value & 0xFF) << 8 | (value & 0xFF00) >> 8);
    }

    internal static uint SgfToXdr(uint v) {
        uint result = SgfByteSwapSC(v);
        return result;
    }

    internal static ushort SgfToXdr(ushort v) {
        ushort result = SgfByteSwapSC(v);
        return result;
    }

    internal static unsafe void SgfFromXdr(uint* vP) {
        SgfByteSwap(vP);
    }

    internal static unsafe void SgfFromXdr(ushort* vP) {
        ushort value = *vP;
        *vP = (ushort)((value & 0xFF) << 8 | (value & 0xFF00) >> 8);
    }

    internal static uint SgfFromXdr(uint v) {
        uint result = SgfByteSwapSC(v);
        return result;
    }

    internal static ushort SgfFromXdr(ushort v) {
        ushort result = SgfByteSwapSC(v);
        return result;
    }

    /// <summary>
    /// Writes the length as an int at offset 24 of the PDU.
    /// </summary>
    internal static unsafe void SetPduLength(TriPdu* pdu, uint s) {
        *(int*)((byte*)pdu + 24) = (int)s;
    }

    /// <summary>
    /// Writes rather than reads: Bad is stored as a one-byte bool at offset 15.
    /// </summary>
    internal static unsafe void ReadCTriFlag(TriPdu* pdu, [MarshalAs(UnmanagedType.U1)] bool Bad) {
        *(bool*)((byte*)pdu + 15) = Bad;
    }

    /// <summary>
    /// InterlockedIncrement makes the increment of the count at offset 96 atomic, so concurrent
    /// callers do not lose counts.
    /// </summary>
    internal static unsafe void AddEndpointRef(CTriEndpoint* endpoint) {
        InterlockedIncrement((int*)((byte*)endpoint + 96));
    }

    /// <summary>
    /// Converts in place: 32-bit fields at offsets 0 and 4 and 16-bit fields at 10 and 12; bytes 8
    /// and 9 are left as they are. CmiMsgInfoFromXdr runs the same swaps, which undo these.
    /// </summary>
    internal static unsafe void CmiMsgInfoToXdr(CmiMsgInfo* info) {
        SgfByteSwap((uint*)info);
        SgfByteSwap((uint*)((byte*)info + 4));
        SgfByteSwap((ushort*)((byte*)info + 10));
        SgfByteSwap((ushort*)((byte*)info + 12));
    }

    internal static unsafe void CmiMsgInfoFromXdr(CmiMsgInfo* info) {
        SgfByteSwap((uint*)info);
        SgfByteSwap((uint*)((byte*)info + 4));
        SgfByteSwap((ushort*)((byte*)info + 10));
        SgfByteSwap((ushort*)((byte*)info + 12));
    }

    /// <summary>
    /// Swaps the two 32-bit fields at offsets 0 and 4; the SgfToXdr and SgfFromXdr overloads for
    /// CmiMessageKey do exactly the same.
    /// </summary>
    internal static unsafe void CmiMessageKeyToXdr(CmiMessageKey* key) {
        SgfByteSwap((uint*)key);
        SgfByteSwap((uint*)((byte*)key + 4));
    }

    internal static unsafe void CmiMessageKeyFromXdr(CmiMessageKey* key) {
        SgfByteSwap((uint*)key);
        SgfByteSwap((uint*)((byte*)key + 4));
    }

    internal static unsafe void SgfToXdr(CmiMessageKey* dP) {
        SgfByteSwap((uint*)dP);
        SgfByteSwap((uint*)((byte*)dP + 4));
    }

    internal static unsafe void SgfFromXdr(CmiMessageKey* dP) {
        SgfByteSwap((uint*)dP);
        SgfByteSwap((uint*)((byte*)dP + 4));
    }

    /// <summary>
    /// Only the first 32-bit field is swapped, here and in the three CmiFwdMsgInfo helpers below.
    /// </summary>
    internal static unsafe void CmiFwdMsgInfoToXdr(CmiFwdMsgInfo* info) {
        SgfByteSwap((uint*)info);
    }

    internal static unsafe void CmiFwdMsgInfoFromXdr(CmiFwdMsgInfo* info) {
        SgfByteSwap((uint*)info);
    }

    internal static unsafe void SgfToXdr(CmiFwdMsgInfo* dP) {
        SgfByteSwap((uint*)dP);
    }

    internal static unsafe void SgfFromXdr(CmiFwdMsgInfo* dP) {
        SgfByteSwap((uint*)dP);
    }

    /// <summary>
    /// The fields sit at unaligned offsets: a 32-bit value at 0, 16-bit values at 5 and 7, and a
    /// 32-bit value at 9; byte 4 is not swapped.
    /// </summary>
    internal static unsafe void CmiServiceLevelToXdr(CmiServiceLevel* level) {
        SgfByteSwap((uint*)level);
        SgfByteSwap((ushort*)((byte*)level + 5));
        SgfByteSwap((ushort*)((byte*)level + 7));
        SgfByteSwap((uint*)((byte*)level + 9));
    }

    internal static unsafe void CmiServiceLevelFromXdr(CmiServiceLevel* level) {
        SgfByteSwap((uint*)level);
        SgfByteSwap((ushort*)((byte*)level + 5));
        SgfByteSwap((ushort*)((byte*)level + 7));
        SgfByteSwap((uint*)((byte*)level + 9));
    }

    /// <summary>
    /// Always 4, whatever the image contains.
    /// </summary>
    internal static unsafe uint GetPduImageValueSize(SgfPduImage_1Value* image) {
        uint size = 4U;
        return size;
    }

    internal static unsafe PoolHandle* InitPoolHandle(PoolHandle* handle) {
        *(int*)handle = 0;
        return handle;
    }

    internal static unsafe PduHandle* InitPduHandle(PduHandle* handle) {
        *(int*)handle = 0;
        return handle;
    }

    /// <summary>
    /// Compares the stored int, read back as a pointer, with pT; a handle fresh from InitPduHandle
    /// equals null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool PduHandleEquals(PduHandle* handle, TriPdu* pT) {
        return (TriPdu*)(*(int*)handle) == pT;
    }
}
