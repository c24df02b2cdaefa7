/*
 * Reads and writes native structures through raw pointers at fixed byte offsets: record sets and
 * records whose text fields are packed one after another, config names and values, and headers of
 * many lists that share one layout. Client state blocks for the BDI and CMI clients share one
 * shape: a byte at offset 480 enables a critical section at 456 that guards a flag at 481, which
 * the Shutdown methods set and the Inactive checks read. Native client events keep a GCHandle to a
 * managed MsgIClient at offset 4. AllocClientHandle fills that slot, each Dispatch method reads it
 * to forward a callback, and FreeClientHandle or DestroyClientEvent releases it.
 */
#pragma warning disable 109

using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Atomically increments the 32-bit counter at ArgP with InterlockedIncrement; reading the
	/// unsigned counter as signed leaves the bit pattern of the increment unchanged.
	/// </summary>
	internal unsafe static void SgfAtomicInc(uint* ArgP)
	{
		InterlockedIncrement((int*) ArgP);
	}

	/// <summary>
	/// Atomically decrements the counter and returns true while it is still non-zero. A false
	/// result therefore means this call took the count to zero; for example, a count of 1 becomes 0
	/// and the method returns false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SgfAtomicDec(uint* ArgP)
	{
		return InterlockedDecrement((int*) ArgP) != 0;
	}

	/// <summary>
	/// The reference count is the 32-bit field 4 bytes into the object, and it is incremented
	/// atomically.
	/// </summary>
	internal unsafe static void IncrementRefCount(RefCountedObj* obj)
	{
		InterlockedIncrement((int*)((int)obj + 4));
	}

	/// <summary>
	/// The message string object sits 12 bytes into the exception, and GetStringBuffer returns its
	/// character buffer; GetRuntimeErrorMessage uses the same offset.
	/// </summary>
	internal unsafe static sbyte* GetLogicErrorMessage(std.logic_error* error)
	{
		return GetStringBuffer((std.au*)((int)error + 12));
	}

	internal unsafe static sbyte* GetRuntimeErrorMessage(std.runtime_error* error)
	{
		return GetStringBuffer((std.au*)((int)error + 12));
	}

	/// <summary>
	/// Copies three 64-bit words (24 bytes) from Set into target and returns target, so the call
	/// can be used as an assignment expression.
	/// </summary>
	[SpecialName]
	internal unsafe static CSgfLogKeySet* CopyLogKeySet(CSgfLogKeySet* target, CSgfLogKeySet* Set)
	{
		SgfCpyMem((ulong*) target, (ulong*) Set, 3u);
		return target;
	}

	/// <summary>
	/// A record holds five 16-bit text lengths at offsets 44, 46, 48, 50 and 52 and an entry count
	/// at 54, and text data begins at 56 (54 + 2). Each text starts after all earlier ones. With
	/// lengths 10 and 6, the third text starts at 54 + 10 + 2 + 6 = 72. A zero length for this
	/// field returns null.
	/// </summary>
	internal unsafe static sbyte* GetThirdText(BdiRecord* record)
	{
		return (*(ushort*)((int)record + 48) == 0) ? null : (sbyte*)((int)record + 54 + (*(ushort*)((int)record + 44) + 2 + *(ushort*)((int)record + 46)));
	}

	/// <summary>
	/// The first text always starts at offset 56, right after the entry count; it is null when its
	/// length at 44 is zero.
	/// </summary>
	internal unsafe static sbyte* GetFirstText(BdiRecord* record)
	{
		return (*(ushort*)((int)record + 44) == 0) ? null : ((sbyte*)((int)record + 56));
	}

	/// <summary>
	/// Skips the first text only: with a first length of 10, the second text starts at 54 + 10 + 2
	/// = 66.
	/// </summary>
	internal unsafe static sbyte* GetSecondText(BdiRecord* record)
	{
		return (*(ushort*)((int)record + 46) == 0) ? null : (sbyte*)((int)record + 54 + (*(ushort*)((int)record + 44) + 2));
	}

	/// <summary>
	/// Skips the first three texts: with lengths 10, 6 and 4, the fourth starts at 54 + 2 + 10 + 6
	/// + 4 = 76.
	/// </summary>
	internal unsafe static sbyte* GetFourthText(BdiRecord* record)
	{
		return (*(ushort*)((int)record + 50) == 0) ? null : (sbyte*)((int)record + 54 + (*(ushort*)((int)record + 44) + 2 + *(ushort*)((int)record + 46) + *(ushort*)((int)record + 48)));
	}

	/// <summary>
	/// Skips all four earlier texts; null when the fifth length at 52 is zero.
	/// </summary>
	internal unsafe static sbyte* GetFifthText(BdiRecord* record)
	{
		return (*(ushort*)((int)record + 52) == 0) ? null : (sbyte*)((int)record + 54 + (*(ushort*)((int)record + 44) + 2 + *(ushort*)((int)record + 46) + *(ushort*)((int)record + 48) + *(ushort*)((int)record + 50)));
	}

	/// <summary>
	/// Fixed 32-byte entries follow the five texts, and the 16-bit value at offset 54 bounds the
	/// index. With lengths 10, 6, 4, 0, 0 and index 2, the result is 54 + 2 + 20 + 2 × 32 = 140; an
	/// index at or past the bound returns null.
	/// </summary>
	internal unsafe static sbyte* GetRecordEntryAt(BdiRecord* record, int index)
	{
		return (index >= *(ushort*)((int)record + 54)) ? null : ((sbyte*)((int)record + 54 + (*(ushort*)((int)record + 44) + 2 + *(ushort*)((int)record + 46) + *(ushort*)((int)record + 48) + *(ushort*)((int)record + 50) + *(ushort*)((int)record + 52) + index * 0x20)));
	}

	/// <summary>
	/// The flag is the byte at offset 4; any non-zero value reads as true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GetRecordSetFlag(CBdiRecordSet* recordSet)
	{
		return *(((byte*)((int)recordSet + 4)) + 0) != 0;
	}

	internal unsafe static void SetRecordSetFlag(CBdiRecordSet* recordSet, [MarshalAs(UnmanagedType.U1)] bool o)
	{
		*((bool*) ((int)recordSet + 4)) = o;
	}

	/// <summary>
	/// The total is a 32-bit field at offset 8, stored signed and returned as unsigned.
	/// </summary>
	internal unsafe static uint GetRecordSetTotal(CBdiRecordSet* recordSet)
	{
		return (uint) *((int*)((int)recordSet + 8));
	}

	internal unsafe static void SetRecordSetTotal(CBdiRecordSet* recordSet, uint c)
	{
		*((int*) ((int)recordSet + 8)) = (int) c;
	}

	/// <summary>
	/// Returns the byte at offset 5, the same value GetRecordAt uses as the bound for its pointer
	/// array, so it ranges from 0 to 255.
	/// </summary>
	internal unsafe static uint GetRecordSetByteCount(CBdiRecordSet* recordSet)
	{
		return *(((byte*)((int)recordSet + 5)) + 0);
	}

	/// <summary>
	/// Record pointers are 4-byte slots starting at offset 12, so i = 2 reads offset 20. When i is
	/// at or beyond the count byte at offset 5, the method returns null without reading.
	/// </summary>
	internal unsafe static BdiRecord* GetRecordAt(CBdiRecordSet* recordSet, uint i)
	{
		return (i >= *(((byte*)((int)recordSet + 5)) + 0)) ? null : ((BdiRecord*) *((int*)((int)recordSet + 12 + i * 4)));
	}

	/// <summary>
	/// The pool pointer in the first field of the handle is compared with pT by address only.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsPoolOwner(PoolHandle* handle, CSgfPool* pT)
	{
		return (*((CSgfPool**) handle) == pT);
	}

	/// <summary>
	/// Copies the handle's first field and, when it is non-zero, passes it to ncx; a null handle is
	/// copied without that call.
	/// </summary>
	[SpecialName]
	internal unsafe static SharedHandle* CopyRefHandle(SharedHandle* target, SharedHandle* P)
	{
		*((int*) target) = *((int*) P);
		if (*((int*) target) != 0)
		{
			ncx(*((int*) target));
		}
		return target;
	}

	/// <summary>
	/// Zeroing the first field leaves a handle from which GetRecordSetFromHandle returns null.
	/// </summary>
	internal unsafe static BdiRecordSetPointer* ResetRecordSetHandle(BdiRecordSetPointer* handle)
	{
		*((int*) handle) = 0;
		return handle;
	}

	internal unsafe static CBdiRecordSet* GetRecordSetFromHandle(BdiRecordSetPointer* handle)
	{
		return *((CBdiRecordSet**) handle);
	}

	/// <summary>
	/// Copies nothing and returns target unchanged, so assignment leaves the target's contents as
	/// they were.
	/// </summary>
	[SpecialName]
	internal unsafe static TrivialHandle* AssignIteratorNoOp(TrivialHandle* target, TrivialHandle* source)
	{
		return target;
	}

	/// <summary>
	/// Only when the byte at offset 480 is set does this take the critical section at 456 and set
	/// the flag at 481. eLeave makes the finally block leave the lock only after
	/// EnterCriticalSection has returned. saa and then ReleaseEndpoint run in every case, whether
	/// or not the flag was written.
	/// </summary>
	internal unsafe static void ShutdownBdiClient(BdiClientState* client)
	{
		bool eLeave = false;
		if (*((bool*)((int)client + 480)))
		{
			try
			{
				EnterCriticalSection((_RTL_CRITICAL_SECTION*)((int)client + 456));
				eLeave = true;
				*((bool*)((int)client + 481)) = true;
			}
			finally
			{
				if (eLeave)
				{
					LeaveCriticalSection((_RTL_CRITICAL_SECTION*)((int)client + 456));
				}
			}
		}
		saa((CTriClient*)client);
		ReleaseEndpoint((CTriEndpoint*)client);
	}

	/// <summary>
	/// Views the proxy as client state and hands it to mgu.
	/// </summary>
	internal unsafe static void ShutdownBdiProxy(BdiClientDotNetProxy* proxy)
	{
		mgu((BdiClientState*)proxy);
	}

	/// <summary>
	/// Returns false without locking when the byte at offset 480 is clear, because flag2 stays
	/// true. Otherwise it reads the flag at 481 under the lock and returns true only while
	/// ShutdownBdiClient has not yet set it.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsBdiClientInactive(BdiClientState* client)
	{
		bool eLeave = false;
		bool flag2 = true;
		if (*((bool*)((int)client + 480)))
		{
			try
			{
				EnterCriticalSection((_RTL_CRITICAL_SECTION*)((int)client + 456));
				eLeave = true;
				flag2 = *((bool*)((int)client + 481));
			}
			finally
			{
				if (eLeave)
				{
					LeaveCriticalSection((_RTL_CRITICAL_SECTION*)((int)client + 456));
				}
			}
		}
		return !flag2;
	}

	/// <summary>
	/// The code is the 32-bit field at offset 12, returned as unsigned.
	/// </summary>
	internal unsafe static uint GetExceptionCode(CSgfException* exception)
	{
		return (uint) *((int*)((int)exception + 12));
	}

	/// <summary>
	/// The root node pointer is stored at offset 8 of the file object.
	/// </summary>
	internal unsafe static CfgNode* GetRootCfgNode(CfgFile* file)
	{
		return *((CfgNode**)((int)file + 8));
	}

	/// <summary>
	/// Both iterators are passed to mes as their _Iterator_base part, and target is returned for
	/// chained assignment; CopyIterStateAlt does the same for the other iterator type.
	/// </summary>
	[SpecialName]
	internal unsafe static std.jq* CopyIterState(std.jq* target, std.jq* _ai)
	{
		mes((std._Iterator_base*) target, (std._Iterator_base*) _ai);
		return target;
	}

	[SpecialName]
	internal unsafe static std.jr* CopyIterStateAlt(std.jr* target, std.jr* _ai)
	{
		mes((std._Iterator_base*) target, (std._Iterator_base*) _ai);
		return target;
	}

	/// <summary>
	/// Like AssignIteratorNoOp, it leaves target untouched and only returns it.
	/// </summary>
	[SpecialName]
	internal unsafe static TrivialRecord* AssignIteratorNoOpAlt(TrivialRecord* target, TrivialRecord* _ai)
	{
		return target;
	}

	/// <summary>
	/// The buffer keeps a block address at offset 8, and its data starts 40 bytes past that
	/// address, so a block at 0x1000 gives data at 0x1028. A zero address returns null.
	/// </summary>
	internal unsafe static byte* GetProcBufData(ProcBuffer* buffer)
	{
		return (*((int*)((int)buffer + 8)) == 0) ? null : (byte*)(*((int*)((int)buffer + 8)) + 40);
	}

	/// <summary>
	/// Follows the segment's buffer pointer at offset 4, takes that buffer's data start as
	/// GetProcBufData does, and adds the segment's 32-bit offset stored at 8. For example, data at
	/// 0x1028 and offset 16 give 0x1038.
	/// </summary>
	internal unsafe static byte* GetProcSegData(CSgfProcSeg* segment)
	{
		ProcBuffer* pBuf = *((ProcBuffer**)((int)segment + 4));
		return (byte*)((((*((int*)((int)pBuf + 8)) == 0) ? null : (byte*)(*((int*)((int)pBuf + 8)) + 40)) + *((int*)((int)segment + 8))));
	}

	/// <summary>
	/// The name keeps its segment pointer at offset 8, and its text is found the same way as in
	/// GetProcSegData.
	/// </summary>
	internal unsafe static sbyte* GetCfgNameText(CfgName* name)
	{
		ProcBuffer* pBuf;
		CSgfProcSeg* pSeg = *((CSgfProcSeg**)((int)name + 8));
		pBuf = *((ProcBuffer**)((int)pSeg + 4));
		return (sbyte*)((((*((int*)((int)pBuf + 8)) == 0) ? null : (byte*)(*((int*)((int)pBuf + 8)) + 40)) + *((int*)((int)pSeg + 8))));
	}

	internal unsafe static uint GetCfgNdxNameIndex(CfgIndexedName* name)
	{
		return (uint) *((int*)((int)name + 4));
	}

	/// <summary>
	/// The indexed-name part starts 4 bytes into the element and is passed to mhv for its text.
	/// </summary>
	internal unsafe static sbyte* GetCfgElementText(CSgfCfgElement* element)
	{
		return mhv((CfgIndexedName*)((int)element + 4));
	}

	internal unsafe static uint GetCfgElementIndex(CSgfCfgElement* element)
	{
		return (uint) *((int*)((int)element + 8));
	}

	/// <summary>
	/// The element counts as empty when its 32-bit field at offset 12 is zero.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsCfgElementEmpty(CSgfCfgElement* element)
	{
		return *((int*)((int)element + 12)) == 0;
	}

	internal unsafe static ProcBuffer* GetProcBufPtr(ProcBufHandle* handle)
	{
		return *((ProcBuffer**) handle);
	}

	internal unsafe static CSgfProcSeg* GetProcSegPtr(CfgValueData* handle)
	{
		return *((CSgfProcSeg**) handle);
	}

	internal unsafe static CfgName* GetCfgNamePtr(CfgNameHandle* handle)
	{
		return *((CfgName**) handle);
	}

	/// <summary>
	/// Tests the stored pointer for zero without dereferencing it, so it can be checked before
	/// GetCfgNamePtr is used.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsCfgNameNull(CfgNameHandle* handle)
	{
		return *((int*) handle) == 0;
	}

	/// <summary>
	/// The integer value is read from offset 0x20 (32) of the value object.
	/// </summary>
	internal unsafe static int GetCfgValueInt(CfgValue* value)
	{
		return *((int*)((int)value + 0x20));
	}

	/// <summary>
	/// Rounds BufLen up to a multiple of Align by adding Align − 1 and clearing the low bits with
	/// the mask ~(Align − 1), which is only correct when Align is a power of two. For example,
	/// BufLen 13 with Align 8 gives 20 &amp; ~7 = 16, and 16 stays 16. An Align of 0 makes the mask
	/// 0, so the result is 0.
	/// </summary>
	internal static uint SgfAdjLen(uint BufLen, uint Align)
	{
		return ((BufLen + Align) - 1 & (Align - 1 ^ uint.MaxValue));
	}

	/// <summary>
	/// Frees the GCHandle at offset 4 before any deletion, because that slot lives inside the
	/// object. The native memory is deleted only when bit 0 of flags is set, and the original
	/// pointer is returned either way.
	/// </summary>
	internal unsafe static void* DestroyClientEvent(QUALARA.FennoTix.MsgIClientEvent* clientEvent, uint flags)
	{
		FreeClientHandle((ClientHandle*)((int)clientEvent + 4));
		if ((flags & 1) != 0)
		{
			delete((void*) clientEvent);
		}
		return clientEvent;
	}

	/// <summary>
	/// Releases only the managed client handle and leaves the native event memory in place.
	/// </summary>
	internal unsafe static void ReleaseClientEventRef(QUALARA.FennoTix.MsgIClientEvent* clientEvent)
	{
		FreeClientHandle((ClientHandle*)((int)clientEvent + 4));
	}

	/// <summary>
	/// Builds the managed key from the native key's two ints (devId at offset 0, eMsn at offset 4)
	/// and then deletes the native key, so the caller must not use msgKey afterwards. It wraps the
	/// responder, takes the MsgIClient from the GCHandle at offset 4 and forwards the 16-bit data.
	/// </summary>
	internal unsafe static void DispatchMiscDataMsg(QUALARA.FennoTix.MsgIClientEvent* clientEvent, _CmiMessageKey* msgKey, ushort* data, CCmiRspTx_General* responderP)
	{
		QUALARA.FennoTix.MsgIMessageKey key = new QUALARA.FennoTix.MsgIMessageKey(*((int*) msgKey), *((int*)((int)msgKey + 4)));
		delete((void*) msgKey);
		QUALARA.FennoTix.MsgIRspTx_General responder = new QUALARA.FennoTix.MsgIRspTx_General(responderP);
		IntPtr ptr = new IntPtr(*((int*)((int)clientEvent + 4)));
		GCHandle gCHandle0 = (GCHandle) ptr;
		((QUALARA.FennoTix.MsgIClient)gCHandle0.Target).NotifyMiscDataMsg(key, *data, responder);
	}

	/// <summary>
	/// Same path as DispatchMiscDataMsg: the native key is consumed, then the call goes to
	/// NotifyMiscDataRsp.
	/// </summary>
	internal unsafe static void DispatchMiscDataRsp(QUALARA.FennoTix.MsgIClientEvent* clientEvent, _CmiMessageKey* msgKey, ushort* data, CCmiRspTx_General* responderP)
	{
		QUALARA.FennoTix.MsgIMessageKey key = new QUALARA.FennoTix.MsgIMessageKey(*((int*) msgKey), *((int*)((int)msgKey + 4)));
		delete((void*) msgKey);
		QUALARA.FennoTix.MsgIRspTx_General responder = new QUALARA.FennoTix.MsgIRspTx_General(responderP);
		IntPtr ptr = new IntPtr(*((int*)((int)clientEvent + 4)));
		GCHandle gCHandle0 = (GCHandle) ptr;
		((QUALARA.FennoTix.MsgIClient)gCHandle0.Target).NotifyMiscDataRsp(key, *data, responder);
	}

	/// <summary>
	/// Same path, consuming the key and forwarding the 32-bit result to NotifyMsgDelivered.
	/// </summary>
	internal unsafe static void DispatchMsgDelivered(QUALARA.FennoTix.MsgIClientEvent* clientEvent, _CmiMessageKey* msgKey, uint* result, CCmiRspTx_General* responderP)
	{
		QUALARA.FennoTix.MsgIMessageKey key = new QUALARA.FennoTix.MsgIMessageKey(*((int*) msgKey), *((int*)((int)msgKey + 4)));
		delete((void*) msgKey);
		QUALARA.FennoTix.MsgIRspTx_General responder = new QUALARA.FennoTix.MsgIRspTx_General(responderP);
		IntPtr ptr = new IntPtr(*((int*)((int)clientEvent + 4)));
		GCHandle gCHandle0 = (GCHandle) ptr;
		((QUALARA.FennoTix.MsgIClient)gCHandle0.Target).NotifyMsgDelivered(key, *result, responder);
	}

	/// <summary>
	/// Same path, consuming the key and forwarding the status code to NotifyMsgXStatus.
	/// </summary>
	internal unsafe static void DispatchMsgXStatus(QUALARA.FennoTix.MsgIClientEvent* clientEvent, _CmiMessageKey* msgKey, uint* statusCode, CCmiRspTx_General* responderP)
	{
		QUALARA.FennoTix.MsgIMessageKey key = new QUALARA.FennoTix.MsgIMessageKey(*((int*) msgKey), *((int*)((int)msgKey + 4)));
		delete((void*) msgKey);
		QUALARA.FennoTix.MsgIRspTx_General responder = new QUALARA.FennoTix.MsgIRspTx_General(responderP);
		IntPtr ptr = new IntPtr(*((int*)((int)clientEvent + 4)));
		GCHandle gCHandle0 = (GCHandle) ptr;
		((QUALARA.FennoTix.MsgIClient)gCHandle0.Target).NotifyMsgXStatus(key, *statusCode, responder);
	}

	/// <summary>
	/// No message key is involved here, so nothing is deleted; only the address and responder are
	/// forwarded.
	/// </summary>
	internal unsafe static void DispatchAliasChanged(QUALARA.FennoTix.MsgIClientEvent* clientEvent, uint* PAddr, CCmiRspTx_General* responderP)
	{
		QUALARA.FennoTix.MsgIRspTx_General responder = new QUALARA.FennoTix.MsgIRspTx_General(responderP);
		IntPtr ptr = new IntPtr(*((int*)((int)clientEvent + 4)));
		GCHandle gCHandle0 = (GCHandle) ptr;
		((QUALARA.FennoTix.MsgIClient)gCHandle0.Target).NotifyAliasChanged(*PAddr, responder);
	}

	/// <summary>
	/// Like DispatchAliasChanged, it deletes nothing and forwards both dereferenced values with the
	/// responder.
	/// </summary>
	internal unsafe static void DispatchAdditionalDataChanged(QUALARA.FennoTix.MsgIClientEvent* clientEvent, uint* PAddr, uint* DataIndex, CCmiRspTx_General* responderP)
	{
		QUALARA.FennoTix.MsgIRspTx_General responder = new QUALARA.FennoTix.MsgIRspTx_General(responderP);
		IntPtr ptr = new IntPtr(*((int*)((int)clientEvent + 4)));
		GCHandle gCHandle0 = (GCHandle) ptr;
		((QUALARA.FennoTix.MsgIClient)gCHandle0.Target).NotifyAdditionalDataChanged(*PAddr, *DataIndex, responder);
	}

	/// <summary>
	/// Allocates a normal GCHandle that keeps t reachable and stores its IntPtr as a 32-bit int in
	/// the slot that the Dispatch methods and GetClientFromHandle read. Each allocation must be
	/// paired with FreeClientHandle.
	/// </summary>
	internal unsafe static ClientHandle* AllocClientHandle(ClientHandle* handle, QUALARA.FennoTix.MsgIClient t)
	{
		IntPtr c = GCHandle.ToIntPtr(GCHandle.Alloc(t));
		*((int*) handle) = (int) c.ToPointer();
		return handle;
	}

	/// <summary>
	/// Frees the GCHandle stored in the slot and then zeroes the slot, leaving it empty.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void FreeClientHandle(ClientHandle* handle)
	{
		IntPtr ptr = new IntPtr(*((int*) handle));
		GCHandle gCHandle0 = (GCHandle) ptr;
		gCHandle0.Free();
		*((int*) handle) = 0;
	}

	/// <summary>
	/// Returns the managed target without freeing the handle, so the slot stays valid for later
	/// calls.
	/// </summary>
	internal unsafe static QUALARA.FennoTix.MsgIClient GetClientFromHandle(ClientHandle* handle)
	{
		IntPtr ptr = new IntPtr(*((int*) handle));
		GCHandle gCHandle0 = (GCHandle) ptr;
		return (QUALARA.FennoTix.MsgIClient)gCHandle0.Target;
	}

	internal unsafe static CSgfPool* GetPoolPtr(PoolHandle* handle)
	{
		return *((CSgfPool**) handle);
	}

	internal unsafe static CTriOda* GetOdaPtr(OdaHandle* handle)
	{
		return *(((CTriOda**) handle));
	}

	/// <summary>
	/// Follows the same steps and offsets as ShutdownBdiClient, applied to the CMI client state.
	/// </summary>
	internal unsafe static void ShutdownCmiClient(CmiClientState* client)
	{
		bool eLeave = false;
		if (*((bool*)((int)client + 480)))
		{
			try
			{
				EnterCriticalSection((_RTL_CRITICAL_SECTION*)((int)client + 456));
				eLeave = true;
				*((bool*)((int)client + 481)) = true;
			}
			finally
			{
				if (eLeave)
				{
					LeaveCriticalSection((_RTL_CRITICAL_SECTION*)((int)client + 456));
				}
			}
		}
		saa((CTriClient*)client);
		ReleaseEndpoint((CTriEndpoint*)client);
	}

	/// <summary>
	/// devId goes at offset 0 and eMsn at offset 4, the order the Dispatch methods read when they
	/// rebuild a managed key.
	/// </summary>
	internal unsafe static _CmiMessageKey* InitMessageKey(_CmiMessageKey* key, int devId, int eMsn)
	{
		*((int*) key) = devId;
		*((int*)((int)key + 4)) = eMsn;
		return key;
	}

	/// <summary>
	/// Copies one byte each from addr and msg into offsets 0 and 1. The two string pointers are
	/// stored as 32-bit values at offsets 4 and 8, so the strings are referenced rather than copied
	/// and must outlive info.
	/// </summary>
	internal unsafe static _CmiCannedMsgInfo* InitCannedMsgInfo(_CmiCannedMsgInfo* info, byte* addr, byte* msg, byte* addrStr, byte* msgStr)
	{
		*((byte*) info) = *addr;
		*((byte*)((int)info + 1)) = *msg;
		*((int*)((int)info + 4)) = (int) addrStr;
		*((int*)((int)info + 8)) = (int) msgStr;
		return info;
	}

	internal unsafe static _CmiMCRInfo* InitMcrInfo(_CmiMCRInfo* info, byte* mcr, byte* msgStr)
	{
		*((byte*) info) = *mcr;
		*((int*)((int)info + 4)) = (int) msgStr;
		return info;
	}

	/// <summary>
	/// The address is stored at offset 0, the three bytes at 4, 5 and 6, and the string pointer at
	/// 8; like the other Init helpers, it stores the string by reference.
	/// </summary>
	internal unsafe static _CmiGrpRspInfo* InitGrpRspInfo(_CmiGrpRspInfo* info, uint* paddr, byte* mcr, byte* read, byte* recv, byte* msgStr)
	{
		*((int*) info) = (int) *((uint*) paddr);
		*((byte*)((int)info + 4)) = *mcr;
		*((byte*)((int)info + 5)) = *read;
		*((byte*)((int)info + 6)) = *recv;
		*((int*)((int)info + 8)) = (int) msgStr;
		return info;
	}

	/// <summary>
	/// Field offsets are 0 (address), 4 (level byte), 6 and 8 (16-bit zone and spid), 12 (region)
	/// and 16 (state byte).
	/// </summary>
	internal unsafe static _CmiServiceLevel* InitServiceLevel(_CmiServiceLevel* level, uint paddr, byte* serviceLevel, ushort* zone, ushort* spid, uint* region, byte* state)
	{
		*((int*) level) = (int) paddr;
		*((byte*)((int)level + 4)) = *serviceLevel;
		*((ushort*)((int)level + 6)) = *zone;
		*((ushort*)((int)level + 8)) = *spid;
		*((int*)((int)level + 12)) = (int) *region;
		*((byte*)((int)level + 0x10)) = *state;
		return level;
	}

	/// <summary>
	/// Views the proxy as CMI client state and hands it to mkt.
	/// </summary>
	internal unsafe static void ShutdownCmiProxy(CmiClientDotNetProxy* proxy)
	{
		mkt((CmiClientState*)proxy);
	}

	/// <summary>
	/// Same logic as IsBdiClientInactive: it returns false without locking when the byte at offset
	/// 480 is clear, otherwise it returns the inverse of the flag at 481 read under the lock.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsCmiClientInactive(CmiClientState* client)
	{
		bool eLeave = false;
		bool flag2 = true;
		if (*((bool*)((int)client + 480)))
		{
			try
			{
				EnterCriticalSection((_RTL_CRITICAL_SECTION*)((int)client + 456));
				eLeave = true;
				flag2 = *((bool*)((int)client + 481));
			}
			finally
			{
				if (eLeave)
				{
					LeaveCriticalSection((_RTL_CRITICAL_SECTION*)((int)client + 456));
				}
			}
		}
		return !flag2;
	}

	/// <summary>
	/// Each Clear*Ref helper zeroes the reference's first field so that the matching Get*Head
	/// returns null.
	/// </summary>
	internal unsafe static HandleListRef* ClearHandleListRef(HandleListRef* reference)
	{
		*((int*) reference) = 0;
		return reference;
	}

	internal unsafe static HandleListEntry* GetHandleListHead(HandleListRef* reference)
	{
		return *((HandleListEntry**) reference);
	}

	/// <summary>
	/// Every list header read in this file keeps capacity at offset 16, count at offset 20, and a
	/// flag byte at offset 12.
	/// </summary>
	internal unsafe static uint GetHandleListCount(HandleListEntry* list)
	{
		return (uint) *((int*)((int)list + 20));
	}

	internal unsafe static uint GetHandleListCapacity(HandleListEntry* list)
	{
		return (uint) *((int*)((int)list + 16));
	}

	/// <summary>
	/// The block size is zero when the flag byte at offset 12 is non-zero; otherwise it is count ×
	/// 40 + 4, so a count of 3 gives 124.
	/// </summary>
	internal unsafe static uint GetHandleListBlockSize(HandleListEntry* list)
	{
		return *(((byte*)((int)list + 12)) + 0) != 0 ? 0 : (((uint) *((int*)((int)list + 20))) * 40 + 4);
	}

	internal unsafe static FirstLinkHolder* ClearTableRef(FirstLinkHolder* reference)
	{
		*((int*) reference) = 0;
		return reference;
	}

	internal unsafe static FirstTarget* GetTableHead(FirstLinkHolder* reference)
	{
		return *((FirstTarget**) reference);
	}

	internal unsafe static IndexRef* ClearIndexRef(IndexRef* reference)
	{
		*((int*) reference) = 0;
		return reference;
	}

	internal unsafe static IndexEntry* GetIndexHead(IndexRef* reference)
	{
		return *((IndexEntry**) reference);
	}

	internal unsafe static uint GetIndexCount(IndexEntry* list)
	{
		return (uint) *((int*)((int)list + 20));
	}

	internal unsafe static uint GetIndexCapacity(IndexEntry* list)
	{
		return (uint) *((int*)((int)list + 16));
	}

	internal unsafe static uint GetIndexBlockSize(IndexEntry* list)
	{
		// Uses the same rule with a stride of 192: a count of 2 gives 388, and a set flag byte
		// gives 0.
		return *(((byte*)((int)list + 12)) + 0) != 0 ? 0 : (((uint) *((int*)((int)list + 20))) * 192 + 4);
	}

	internal unsafe static KeyLinkHolder* ClearSlotMapRef(KeyLinkHolder* reference)
	{
		*((int*) reference) = 0;
		return reference;
	}

	internal unsafe static AccountCollection* GetSlotMapHead(KeyLinkHolder* reference)
	{
		return *((AccountCollection**) reference);
	}

	internal unsafe static uint GetSlotMapCount(AccountCollection* list)
	{
		return (uint) *((int*)((int)list + 20));
	}

	internal unsafe static uint GetSlotMapCapacity(AccountCollection* list)
	{
		return (uint) *((int*)((int)list + 16));
	}

	internal unsafe static uint GetSlotMapBlockSize(AccountCollection* list)
	{
		// Stride 0x68 (104): a count of 2 gives 212.
		return *(((byte*)((int)list + 12)) + 0) != 0 ? 0 : (((uint) *((int*)((int)list + 20))) * 0x68 + 4);
	}

	internal unsafe static LoopLinkHolder* ClearRouteTableRef(LoopLinkHolder* reference)
	{
		*((int*) reference) = 0;
		return reference;
	}

	internal unsafe static DeviceCollection* GetRouteTableHead(LoopLinkHolder* reference)
	{
		return *((DeviceCollection**) reference);
	}

	internal unsafe static uint GetRouteCount(DeviceCollection* list)
	{
		return (uint) *((int*)((int)list + 20));
	}

	internal unsafe static uint GetRouteCapacity(DeviceCollection* list)
	{
		return (uint) *((int*)((int)list + 16));
	}

	internal unsafe static uint GetRouteBlockSize(DeviceCollection* list)
	{
		// Stride 0x114 (276): a count of 1 gives 280.
		return *(((byte*)((int)list + 12)) + 0) != 0 ? 0 : (((uint) *((int*)((int)list + 20))) * 0x114 + 4);
	}

	internal unsafe static uint GetTableEntryCount(FirstTarget* list)
	{
		return (uint) *((int*)((int)list + 20));
	}

	internal unsafe static uint GetTableEntryCapacity(FirstTarget* list)
	{
		return (uint) *((int*)((int)list + 16));
	}

	internal unsafe static uint GetTableEntryBlockSize(FirstTarget* list)
	{
		// Stride 4: a count of 5 gives 24.
		return *(((byte*)((int)list + 12)) + 0) != 0 ? 0 : (((uint) *((int*)((int)list + 20))) * 4 + 4);
	}

	internal unsafe static LogQueueRef* ClearLogQueueRef(LogQueueRef* reference)
	{
		*((int*) reference) = 0;
		return reference;
	}

	internal unsafe static AliasCollection* GetLogQueueHead(LogQueueRef* reference)
	{
		return *((AliasCollection**) reference);
	}

	internal unsafe static uint GetLogCount(AliasCollection* list)
	{
		return (uint) *((int*)((int)list + 20));
	}

	internal unsafe static uint GetLogCapacity(AliasCollection* list)
	{
		return (uint) *((int*)((int)list + 16));
	}

	internal unsafe static uint GetLogBlockSize(AliasCollection* list)
	{
		// Stride 0x54 (84): a count of 3 gives 256.
		return *(((byte*)((int)list + 12)) + 0) != 0 ? 0 : (((uint) *((int*)((int)list + 20))) * 0x54 + 4);
	}

	internal unsafe static MapTableRef* ClearMapTableRef(MapTableRef* reference)
	{
		*((int*) reference) = 0;
		return reference;
	}

	internal unsafe static MapEntry* GetMapTableHead(MapTableRef* reference)
	{
		return *((MapEntry**) reference);
	}

	internal unsafe static uint GetMapCount(MapEntry* list)
	{
		return (uint) *((int*)((int)list + 20));
	}

	internal unsafe static uint GetMapCapacity(MapEntry* list)
	{
		return (uint) *((int*)((int)list + 16));
	}

	internal unsafe static uint GetMapBlockSize(MapEntry* list)
	{
		// Stride 0x220 (544): a count of 1 gives 548.
		return *(((byte*)((int)list + 12)) + 0) != 0 ? 0 : (((uint) *((int*)((int)list + 20))) * 0x220 + 4);
	}

	internal unsafe static ReadLinkHolder* ClearRegistryRef(ReadLinkHolder* reference)
	{
		*((int*) reference) = 0;
		return reference;
	}

	internal unsafe static ReadTarget* GetRegistryHead(ReadLinkHolder* reference)
	{
		return *((ReadTarget**) reference);
	}

	internal unsafe static uint GetRegistryCount(ReadTarget* list)
	{
		return (uint) *((int*)((int)list + 20));
	}

	internal unsafe static uint GetRegistryCapacity(ReadTarget* list)
	{
		return (uint) *((int*)((int)list + 16));
	}

	internal unsafe static uint GetRegistryBlockSize(ReadTarget* list)
	{
		// Stride 40, the same as the handle list: a count of 2 gives 84.
		return *(((byte*)((int)list + 12)) + 0) != 0 ? 0 : (((uint) *((int*)((int)list + 20))) * 40 + 4);
	}

	internal unsafe static StringPoolRef* ClearStringPoolRef(StringPoolRef* reference)
	{
		*((int*) reference) = 0;
		return reference;
	}

	internal unsafe static CanGroupCollection* GetStringPoolHead(StringPoolRef* reference)
	{
		return *((CanGroupCollection**) reference);
	}

	internal unsafe static uint GetStringPoolCount(CanGroupCollection* list)
	{
		return (uint) *((int*)((int)list + 20));
	}

	internal unsafe static uint GetStringPoolCapacity(CanGroupCollection* list)
	{
		return (uint) *((int*)((int)list + 16));
	}

	internal unsafe static uint GetStringPoolBlockSize(CanGroupCollection* list)
	{
		// Stride 0x3224 (12836): a count of 2 gives 25676. A count large enough to push the
		// product past uint.MaxValue wraps around.
		return *(((byte*)((int)list + 12)) + 0) != 0 ? 0 : (((uint) *((int*)((int)list + 20))) * 0x3224 + 4);
	}

	internal unsafe static BufferListRef* ClearBufferListRef(BufferListRef* reference)
	{
		*((int*) reference) = 0;
		return reference;
	}

	internal unsafe static BufferEntry* GetBufferListHead(BufferListRef* reference)
	{
		return *((BufferEntry**) reference);
	}

	internal unsafe static PacketQueueRef* ClearPacketQueueRef(PacketQueueRef* reference)
	{
		*((int*) reference) = 0;
		return reference;
	}

	internal unsafe static PacketEntry* GetPacketQueueHead(PacketQueueRef* reference)
	{
		return *((PacketEntry**) reference);
	}

	internal unsafe static uint GetPacketCount(PacketEntry* list)
	{
		return (uint) *((int*)((int)list + 20));
	}

	internal unsafe static uint GetPacketCapacity(PacketEntry* list)
	{
		return (uint) *((int*)((int)list + 16));
	}

	internal unsafe static uint GetPacketBlockSize(PacketEntry* list)
	{
		// Stride 0x10c (268): a count of 1 gives 272; the event list uses the same stride.
		return *(((byte*)((int)list + 12)) + 0) != 0 ? 0 : (((uint) *((int*)((int)list + 20))) * 0x10c + 4);
	}

	internal unsafe static TimerListRef* ClearTimerListRef(TimerListRef* reference)
	{
		*((int*) reference) = 0;
		return reference;
	}

	internal unsafe static EncKeyCollection* GetTimerListHead(TimerListRef* reference)
	{
		return *((EncKeyCollection**) reference);
	}

	internal unsafe static uint GetTimerCount(EncKeyCollection* list)
	{
		return (uint) *((int*)((int)list + 20));
	}

	internal unsafe static uint GetTimerCapacity(EncKeyCollection* list)
	{
		return (uint) *((int*)((int)list + 16));
	}

	internal unsafe static uint GetTimerBlockSize(EncKeyCollection* list)
	{
		// Stride 0x18 (24): a count of 4 gives 100.
		return *(((byte*)((int)list + 12)) + 0) != 0 ? 0 : (((uint) *((int*)((int)list + 20))) * 0x18 + 4);
	}

	internal unsafe static SessionListRef* ClearSessionListRef(SessionListRef* reference)
	{
		*((int*) reference) = 0;
		return reference;
	}

	internal unsafe static GroupCollection* GetSessionListHead(SessionListRef* reference)
	{
		return *((GroupCollection**) reference);
	}

	internal unsafe static uint GetSessionCount(GroupCollection* list)
	{
		return (uint) *((int*)((int)list + 20));
	}

	internal unsafe static uint GetSessionCapacity(GroupCollection* list)
	{
		return (uint) *((int*)((int)list + 16));
	}

	internal unsafe static uint GetSessionBlockSize(GroupCollection* list)
	{
		// Stride 60: a count of 2 gives 124.
		return *(((byte*)((int)list + 12)) + 0) != 0 ? 0 : (((uint) *((int*)((int)list + 20))) * 60 + 4);
	}

	internal unsafe static EventListRef* ClearEventListRef(EventListRef* reference)
	{
		*((int*) reference) = 0;
		return reference;
	}

	internal unsafe static EventEntry* GetEventListHead(EventListRef* reference)
	{
		return *((EventEntry**) reference);
	}

	internal unsafe static uint GetEventCount(EventEntry* list)
	{
		return (uint) *((int*)((int)list + 20));
	}

	internal unsafe static uint GetEventCapacity(EventEntry* list)
	{
		return (uint) *((int*)((int)list + 16));
	}

	internal unsafe static uint GetEventBlockSize(EventEntry* list)
	{
		return *(((byte*)((int)list + 12)) + 0) != 0 ? 0 : (((uint) *((int*)((int)list + 20))) * 0x10c + 4);
	}

	internal unsafe static MessageListRef* ClearMessageListRef(MessageListRef* reference)
	{
		*((int*) reference) = 0;
		return reference;
	}

	internal unsafe static MessageEntry* GetMessageListHead(MessageListRef* reference)
	{
		return *((MessageEntry**) reference);
	}

	internal unsafe static uint GetMessageCount(MessageEntry* list)
	{
		return (uint) *((int*)((int)list + 20));
	}

	internal unsafe static uint GetMessageCapacity(MessageEntry* list)
	{
		return (uint) *((int*)((int)list + 16));
	}

	internal unsafe static uint GetMessageBlockSize(MessageEntry* list)
	{
		// Stride 0x38 (56): a count of 3 gives 172.
		return *(((byte*)((int)list + 12)) + 0) != 0 ? 0 : (((uint) *((int*)((int)list + 20))) * 0x38 + 4);
	}

	internal unsafe static uint GetAddressCount(AddressEntry* list)
	{
		return (uint) *((int*)((int)list + 20));
	}

	internal unsafe static uint GetAddressCapacity(AddressEntry* list)
	{
		return (uint) *((int*)((int)list + 16));
	}

	internal unsafe static uint GetAddressBlockSize(AddressEntry* list)
	{
		// Stride 0x10 (16): a count of 4 gives 68.
		return *(((byte*)((int)list + 12)) + 0) != 0 ? 0 : (((uint) *((int*)((int)list + 20))) * 0x10 + 4);
	}

	internal unsafe static AddressTableRef* ClearAddressTableRef(AddressTableRef* reference)
	{
		*((int*) reference) = 0;
		return reference;
	}

	internal unsafe static AddressEntry* GetAddressTableHead(AddressTableRef* reference)
	{
		return *((AddressEntry**) reference);
	}

	internal unsafe static GateLinkHolder* ClearRouteMapRef(GateLinkHolder* reference)
	{
		*((int*) reference) = 0;
		return reference;
	}

	internal unsafe static GateTarget* GetRouteMapHead(GateLinkHolder* reference)
	{
		return *((GateTarget**) reference);
	}

	internal unsafe static uint GetRouteMapCount(GateTarget* list)
	{
		// Reads the count from offset 20, like every other list header in this file.
		return (uint) *((int*)((int)list + 20));
	}
}
