/*
 * Gives raw-pointer access to fixed-layout native records. It provides fixed size getters,
 * in-place byte-order swappers for message headers and Dpi payloads, field readers at hard-coded
 * byte offsets, and state handling for two message queue layouts and their paired blocks. The
 * swappers rewrite fields where they lie: 16-bit fields inline, 32-bit fields through SgfByteSwap.
 * The sized variants first check the caller's byte count and, for records with a name, that the
 * name holds a zero byte within its bounds. Message blocks reach their partner through a shared
 * LinkPeer at offset 80, so enqueueing on one block puts the message on the other end of the pair.
 * Queues keep a state word at offset 4, which init and activate set to 1 and deactivate moves to 2
 * or 3.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Status code that each Respond method in this class passes to RespondWithStatus, whatever
    /// request arrived.
    /// </summary>
    private const uint DefaultRequestStatus = 1097859090u;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SwapImageHeader2(ImageRecordB.Image* image)
    {
        // The message key sits 32 bytes into the image and spans two 32-bit words, at 32 and 36,
        // each handed to SgfByteSwap separately.
        CmiMessageKey* key = (CmiMessageKey*)((byte*)image + 32);
        SgfByteSwap((uint*)key);
        SgfByteSwap((uint*)((byte*)key + 4));
        // Unlike the sibling swappers, offset 40 here is a 16-bit field, swapped inline by
        // exchanging its two bytes: 0x1234 becomes 0x3412.
        ushort* port = (ushort*)((byte*)image + 40);
        *port = (ushort)((*port & 0xFF) << 8 | (*port & 0xFF00) >> 8);
        // No size or content check is made, so the result is true for every input, and the caller
        // must supply an image at least 42 bytes long.
        return true;
    }

    /// <summary>
    /// Fixed size of 10 for any image; nothing is read through the pointer.
    /// </summary>
    internal static unsafe uint GetLegacyHeaderSize(ImageRecordB.Image* image)
    {
        return 10u;
    }

    internal static unsafe uint GetShortHeaderSize(KeyRecordA.Image* image)
    {
        return 8u;
    }

    internal static unsafe uint GetCompactHeaderSize(CompactImage.Image* image)
    {
        return 8u;
    }

    internal static unsafe uint GetPrefixSize(KeyRecordC.Image* image)
    {
        return 8u;
    }

    internal static unsafe uint GetTrailerSize(KeyRecordD.Image* image)
    {
        return 8u;
    }

    /// <summary>
    /// Fixed 392, the same value GetWideBlockSize returns for its record type.
    /// </summary>
    internal static unsafe uint GetExtendedBlockSize(ExtendedBlockImage.Image* image)
    {
        return 392u;
    }

    internal static unsafe uint GetWideBlockSize(KeyRecordF.Image* image)
    {
        return 392u;
    }

    /// <summary>
    /// Same key handling as SwapImageHeader2 for the words at 32 and 36, but offset 40 is treated
    /// as a full 32-bit word, so the image must span at least 44 bytes.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SwapDataRecordHeader(DataRecord.Image* image)
    {
        CmiMessageKey* key = (CmiMessageKey*)((byte*)image + 32);
        SgfByteSwap((uint*)key);
        SgfByteSwap((uint*)((byte*)key + 4));
        SgfByteSwap((uint*)((byte*)image + 40));
        return true;
    }

    /// <summary>
    /// Performs exactly the same three swaps as SwapDataRecordHeader on the same DataRecord layout,
    /// returning true unconditionally.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SwapControlRecordHeader(DataRecord.Image* image)
    {
        CmiMessageKey* key = (CmiMessageKey*)((byte*)image + 32);
        SgfByteSwap((uint*)key);
        SgfByteSwap((uint*)((byte*)key + 4));
        SgfByteSwap((uint*)((byte*)image + 40));
        return true;
    }

    internal static unsafe uint GetRecordTailSize(DataRecord.Image* image)
    {
        return 12u;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SwapStatusHeader(ImageRecordD.Image* image)
    {
        CmiMessageKey* key = (CmiMessageKey*)((byte*)image + 32);
        SgfByteSwap((uint*)key);
        SgfByteSwap((uint*)((byte*)key + 4));
        SgfByteSwap((uint*)((byte*)image + 40));
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SwapAckHeader(ImageRecordD.Image* image)
    {
        CmiMessageKey* key = (CmiMessageKey*)((byte*)image + 32);
        SgfByteSwap((uint*)key);
        SgfByteSwap((uint*)((byte*)key + 4));
        SgfByteSwap((uint*)((byte*)image + 40));
        return true;
    }

    /// <summary>
    /// Fixed 12, matching GetRecordTailSize.
    /// </summary>
    internal static unsafe uint GetAckSize(ImageRecordD.Image* image)
    {
        return 12u;
    }

    internal static unsafe uint GetDescriptorSize(DescriptorRecord.Image* image)
    {
        return 28u;
    }

    internal static unsafe uint GetIndexRecordSize(IndexRecord.Image* image)
    {
        return 20u;
    }

    internal static unsafe uint GetIndexEntrySize(IndexEntry2.Image* image)
    {
        return 20u;
    }

    internal static unsafe uint GetTableEntrySize(MessageRecordC.Image* image)
    {
        return 20u;
    }

    internal static unsafe uint GetBufferHeaderSize(BufferRecord.Image* image)
    {
        return 64u;
    }

    /// <summary>
    /// Fixed 15 for any name record.
    /// </summary>
    internal static unsafe uint GetNameLength(NameRecord.Image* image)
    {
        return 15u;
    }

    internal static unsafe uint GetSignatureSize(KeyRecordH.Image* image)
    {
        return 40u;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SwapRequestHeader(ImageRecordE.Image* image)
    {
        CmiMessageKey* key = (CmiMessageKey*)((byte*)image + 32);
        SgfByteSwap((uint*)key);
        SgfByteSwap((uint*)((byte*)key + 4));
        SgfByteSwap((uint*)((byte*)image + 40));
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SwapResponseHeader(ImageRecordE.Image* image)
    {
        CmiMessageKey* key = (CmiMessageKey*)((byte*)image + 32);
        SgfByteSwap((uint*)key);
        SgfByteSwap((uint*)((byte*)key + 4));
        SgfByteSwap((uint*)((byte*)image + 40));
        return true;
    }

    internal static unsafe uint GetResponseBodySize(ImageRecordE.Image* image)
    {
        return 144u;
    }

    internal static unsafe uint GetFlagsSize(RequestBlock.Image* image)
    {
        return 4u;
    }

    internal static unsafe uint GetPayloadBlockSize(FlagRecord.Image* image)
    {
        return 64u;
    }

    internal static unsafe uint GetChecksumSize(LocationRecord.Image* image)
    {
        return 32u;
    }

    internal static unsafe uint GetSequenceFieldSize(ConfigBlock.Image* image)
    {
        return 8u;
    }

    internal static unsafe uint GetTimestampSize(KeyRecordI.Image* image)
    {
        return 8u;
    }

    /// <summary>
    /// Each MessageBlock stores its owning queue pointer at offset 72, its LinkPeer at 80 and its
    /// next-block pointer at 84; these accessors read and write those slots directly.
    /// </summary>
    internal static unsafe MessageQueue* GetMessageQueue(MessageBlock* block)
    {
        return *(MessageQueue**)((byte*)block + 72);
    }

    /// <summary>
    /// Puts the message on the block paired with this one, not on this block: GetOtherLink resolves
    /// the partner, and when no LinkPeer is attached that lookup yields null, which is passed to
    /// PutBlock as is.
    /// </summary>
    internal static unsafe int EnqueueBlock(MessageBlock* block, ACE_Message_Block* messageBlock, ACE_Time_Value* timeout)
    {
        return PutBlock(GetOtherLink(block), messageBlock, timeout);
    }

    /// <summary>
    /// The data area lives inside the shared LinkPeer, 12 bytes past its start, so both paired
    /// blocks see the same buffer; a block without a peer yields null.
    /// </summary>
    internal static unsafe sbyte* GetBufferData(MessageBlock* block)
    {
        LinkPeer* peer = *(LinkPeer**)((byte*)block + 80);
        if (peer == null)
        {
            return null;
        }
        return GetLinkData(peer);
    }

    internal static unsafe void SetNextLink(MessageBlock* block, MessageBlock* next)
    {
        *(MessageBlock**)((byte*)block + 84) = next;
    }

    internal static unsafe MessageBlock* GetNextLink(MessageBlock* block)
    {
        return *(MessageBlock**)((byte*)block + 84);
    }

    /// <summary>
    /// Null when no LinkPeer is attached; otherwise ResolveLink returns whichever of the peer's two
    /// slots does not hold this block.
    /// </summary>
    internal static unsafe MessageBlock* GetOtherLink(MessageBlock* block)
    {
        LinkPeer* peer = *(LinkPeer**)((byte*)block + 80);
        if (peer == null)
        {
            return null;
        }
        return ResolveLink(peer, block);
    }

    /// <summary>
    /// Returns the raw LinkPeer pointer, null included, without resolving a side.
    /// </summary>
    internal static unsafe LinkPeer* GetPrimaryLink(MessageBlock* block)
    {
        return *(LinkPeer**)((byte*)block + 80);
    }

    internal static unsafe void ResetBlock(MessageBlock* block)
    {
    }

    /// <summary>
    /// AltMessageBlock follows the MessageBlock layout: owner queue at 72, AltLinkPeer at 80, next
    /// link at 84.
    /// </summary>
    internal static unsafe AltMessageQueue* GetOwnerQueue(AltMessageBlock* block)
    {
        return *(AltMessageQueue**)((byte*)block + 72);
    }

    /// <summary>
    /// Like EnqueueBlock, targets the paired block resolved through the AltLinkPeer rather than
    /// this one.
    /// </summary>
    internal static unsafe int EnqueueAltBlock(AltMessageBlock* block, ACE_Message_Block* messageBlock, ACE_Time_Value* timeout)
    {
        return PutAltBlock(GetAltOtherLink(block), messageBlock, timeout);
    }

    /// <summary>
    /// Data sits 12 bytes into the shared AltLinkPeer; null when the block has no peer.
    /// </summary>
    internal static unsafe sbyte* GetAltBufferData(AltMessageBlock* block)
    {
        AltLinkPeer* peer = *(AltLinkPeer**)((byte*)block + 80);
        if (peer == null)
        {
            return null;
        }
        return GetAltLinkData(peer);
    }

    internal static unsafe void SetAltNextLink(AltMessageBlock* block, AltMessageBlock* next)
    {
        *(AltMessageBlock**)((byte*)block + 84) = next;
    }

    internal static unsafe AltMessageBlock* GetAltNextLink(AltMessageBlock* block)
    {
        return *(AltMessageBlock**)((byte*)block + 84);
    }

    /// <summary>
    /// Null without a peer; otherwise ResolveAltLink picks the slot that is not this block.
    /// </summary>
    internal static unsafe AltMessageBlock* GetAltOtherLink(AltMessageBlock* block)
    {
        AltLinkPeer* peer = *(AltLinkPeer**)((byte*)block + 80);
        if (peer == null)
        {
            return null;
        }
        return ResolveAltLink(peer, block);
    }

    internal static unsafe AltLinkPeer* GetAltPrimaryLink(AltMessageBlock* block)
    {
        return *(AltLinkPeer**)((byte*)block + 80);
    }

    internal static unsafe void ResetAltEntry(AltMessageBlock* block)
    {
    }

    /// <summary>
    /// DestroyMessageBlock runs in every case; bit 0 of flags additionally frees the block's memory
    /// with delete, and other bits have no effect. The same pointer value comes back either way, so
    /// with bit 0 set the returned address must not be dereferenced.
    /// </summary>
    internal static unsafe void* ReleaseBlock(MessageBlock* block, uint flags)
    {
        DestroyMessageBlock(block);
        if ((flags & 1u) != 0u)
        {
            delete((void*)block);
        }
        return (void*)block;
    }

    /// <summary>
    /// Same two-step release as ReleaseBlock for the Alt layout: destroy, then delete only when
    /// flags bit 0 is set, returning the original pointer.
    /// </summary>
    internal static unsafe void* ReleaseAltBlock(AltMessageBlock* block, uint flags)
    {
        DestroyAltMessageBlock(block);
        if ((flags & 1u) != 0u)
        {
            delete((void*)block);
        }
        return (void*)block;
    }

    /// <summary>
    /// HandleWrapper layout: offset 0 holds the mutex pointer, offset 4 the result of acquiring it,
    /// with -1 meaning closed. The result slot is zeroed first and then overwritten by OpenHandle
    /// with the AcquireMutex return code, so construction calls AcquireMutex at once.
    /// </summary>
    internal static unsafe HandleWrapper* InitializeHandle(HandleWrapper* handle, ACE_Thread_Mutex* l)
    {
        *(ACE_Thread_Mutex**)handle = l;
        *(int*)((byte*)handle + 4) = 0;
        OpenHandle(handle);
        return handle;
    }

    /// <summary>
    /// Delegates to CloseHandleValue, so closing an already closed wrapper does nothing further.
    /// </summary>
    internal static unsafe void CloseHandle2(HandleWrapper* handle)
    {
        CloseHandleValue(handle);
    }

    /// <summary>
    /// Returns 1 for any stored result other than -1, including 0 and any other code AcquireMutex
    /// returned.
    /// </summary>
    internal static unsafe int IsHandleValid(HandleWrapper* handle)
    {
        return *(int*)((byte*)handle + 4) != -1 ? 1 : 0;
    }

    /// <summary>
    /// Queue layout used here: 4 state, 16 low water mark, 20 high water mark, 24 the value
    /// compared against the high mark, 12 the value tested for emptiness, 8, 28 and 32 further int
    /// fields, 36 notification strategy, 40 the embedded lock, 68 and 116 two condition variables.
    /// Initialization stores state 1, zeroes the int fields, and stores both marks and the strategy
    /// without checking lwm against hwm; it returns 0 in every case.
    /// </summary>
    internal static unsafe int InitializeQueue(MessageQueue* queue, uint hwm, uint lwm, ACE_Notification_Strategy* ns)
    {
        *(uint*)((byte*)queue + 20) = hwm;
        *(uint*)((byte*)queue + 16) = lwm;
        *(int*)((byte*)queue + 4) = 1;
        *(int*)((byte*)queue + 24) = 0;
        *(int*)((byte*)queue + 28) = 0;
        *(int*)((byte*)queue + 32) = 0;
        *(int*)((byte*)queue + 12) = 0;
        *(int*)((byte*)queue + 8) = 0;
        *(ACE_Notification_Strategy**)((byte*)queue + 36) = ns;
        return 0;
    }

    internal static unsafe int GetQueueState(MessageQueue* queue)
    {
        return *(int*)((byte*)queue + 4);
    }

    /// <summary>
    /// Only state 2 counts as deactivated; the pulsed state 3 written by DeactivateQueue reports 0
    /// here.
    /// </summary>
    internal static unsafe int IsQueueDeactivated(MessageQueue* queue)
    {
        return *(int*)((byte*)queue + 4) == 2 ? 1 : 0;
    }

    internal static unsafe void SetNotificationStrategy(MessageQueue* queue, ACE_Notification_Strategy* s)
    {
        *(ACE_Notification_Strategy**)((byte*)queue + 36) = s;
    }

    internal static unsafe ACE_Notification_Strategy* GetNotificationStrategy(MessageQueue* queue)
    {
        return *(ACE_Notification_Strategy**)((byte*)queue + 36);
    }

    /// <summary>
    /// Returns the address of the lock embedded at offset 40, not a stored pointer, so the lock
    /// lives exactly as long as the queue.
    /// </summary>
    internal static unsafe ACE_Thread_Mutex* GetQueueLock(MessageQueue* queue)
    {
        return (ACE_Thread_Mutex*)((byte*)queue + 40);
    }

    internal static unsafe void ResetQueue(MessageQueue* queue)
    {
    }

    /// <summary>
    /// Full once the value at 24 reaches the high water mark at 20; with hwm 0, a freshly
    /// initialized queue is already full because 0 &gt;= 0.
    /// </summary>
    internal static unsafe int IsQueueFull(MessageQueue* queue)
    {
        return *(uint*)((byte*)queue + 24) >= *(uint*)((byte*)queue + 20) ? 1 : 0;
    }

    /// <summary>
    /// Emptiness depends only on the int at offset 12.
    /// </summary>
    internal static unsafe int IsQueueEmpty(MessageQueue* queue)
    {
        return *(int*)((byte*)queue + 12) == 0 ? 1 : 0;
    }

    /// <summary>
    /// A queue already in state 2 is left unchanged. Otherwise both conditions, at 68 and 116, are
    /// broadcast and the state becomes 3 when pulse is nonzero, else 2. The previous state is
    /// returned either way. Example: state 1 with pulse 0 broadcasts, stores 2 and returns 1; a
    /// repeat call returns 2 and broadcasts nothing. A queue in state 3 is broadcast again and can
    /// move to 2.
    /// </summary>
    internal static unsafe int DeactivateQueue(MessageQueue* queue, int pulse)
    {
        int previousState = *(int*)((byte*)queue + 4);
        if (previousState != 2)
        {
            BroadcastCondition((ACE_Condition_Thread_Mutex*)((byte*)queue + 68));
            BroadcastCondition((ACE_Condition_Thread_Mutex*)((byte*)queue + 116));
            *(int*)((byte*)queue + 4) = pulse != 0 ? 3 : 2;
        }
        return previousState;
    }

    /// <summary>
    /// Stores state 1 without signalling any waiters and returns the prior state, so the caller can
    /// tell whether the queue was in state 2 or 3.
    /// </summary>
    internal static unsafe int ActivateQueue(MessageQueue* queue)
    {
        int previousState = *(int*)((byte*)queue + 4);
        *(int*)((byte*)queue + 4) = 1;
        return previousState;
    }

    /// <summary>
    /// Signals the condition at offset 116 once, mapping any nonzero SignalCondition result to -1
    /// and zero to 0.
    /// </summary>
    internal static unsafe int WaitNotFull(MessageQueue* queue)
    {
        return SignalCondition((ACE_Condition_Thread_Mutex*)((byte*)queue + 116)) != 0 ? -1 : 0;
    }

    /// <summary>
    /// Same mapping as WaitNotFull, applied to the condition at offset 68.
    /// </summary>
    internal static unsafe int WaitNotEmpty(MessageQueue* queue)
    {
        return SignalCondition((ACE_Condition_Thread_Mutex*)((byte*)queue + 68)) != 0 ? -1 : 0;
    }

    /// <summary>
    /// A LinkPeer holds the two paired blocks at offsets 4 and 8. Given one of them, the method
    /// returns the other, and if orig is in neither slot the result is null. When both slots hold
    /// orig, the first test wins and orig itself comes back.
    /// </summary>
    internal static unsafe MessageBlock* ResolveLink(LinkPeer* peer, MessageBlock* orig)
    {
        MessageBlock* first = *(MessageBlock**)((byte*)peer + 4);
        MessageBlock* second = *(MessageBlock**)((byte*)peer + 8);
        if (first == orig)
        {
            return second;
        }
        if (second == orig)
        {
            return first;
        }
        return null;
    }

    /// <summary>
    /// Data starts 12 bytes in, directly after the two block pointers at 4 and 8.
    /// </summary>
    internal static unsafe sbyte* GetLinkData(LinkPeer* peer)
    {
        return (sbyte*)((byte*)peer + 12);
    }

    /// <summary>
    /// Same layout and initial values as InitializeQueue, applied to the Alt queue type.
    /// </summary>
    internal static unsafe int InitializeMessageQueue(AltMessageQueue* queue, uint hwm, uint lwm, ACE_Notification_Strategy* ns)
    {
        *(uint*)((byte*)queue + 20) = hwm;
        *(uint*)((byte*)queue + 16) = lwm;
        *(int*)((byte*)queue + 4) = 1;
        *(int*)((byte*)queue + 24) = 0;
        *(int*)((byte*)queue + 28) = 0;
        *(int*)((byte*)queue + 32) = 0;
        *(int*)((byte*)queue + 12) = 0;
        *(int*)((byte*)queue + 8) = 0;
        *(ACE_Notification_Strategy**)((byte*)queue + 36) = ns;
        return 0;
    }

    internal static unsafe int GetMessageQueueState(AltMessageQueue* queue)
    {
        return *(int*)((byte*)queue + 4);
    }

    /// <summary>
    /// As with IsQueueDeactivated, only state 2 reports 1.
    /// </summary>
    internal static unsafe int IsMessageQueueDeactivated(AltMessageQueue* queue)
    {
        return *(int*)((byte*)queue + 4) == 2 ? 1 : 0;
    }

    internal static unsafe void SetMessageNotificationStrategy(AltMessageQueue* queue, ACE_Notification_Strategy* s)
    {
        *(ACE_Notification_Strategy**)((byte*)queue + 36) = s;
    }

    internal static unsafe ACE_Notification_Strategy* GetMessageNotificationStrategy(AltMessageQueue* queue)
    {
        return *(ACE_Notification_Strategy**)((byte*)queue + 36);
    }

    /// <summary>
    /// The Alt queue embeds a null mutex at offset 40 where MessageQueue embeds a thread mutex; the
    /// address is returned, not a stored pointer.
    /// </summary>
    internal static unsafe ACE_Null_Mutex* GetNullLock(AltMessageQueue* queue)
    {
        return (ACE_Null_Mutex*)((byte*)queue + 40);
    }

    internal static unsafe void ResetMessageQueue(AltMessageQueue* queue)
    {
    }

    /// <summary>
    /// Same test as IsQueueFull: the value at 24 against the high mark at 20.
    /// </summary>
    internal static unsafe int IsMessageQueueFull(AltMessageQueue* queue)
    {
        return *(uint*)((byte*)queue + 24) >= *(uint*)((byte*)queue + 20) ? 1 : 0;
    }

    internal static unsafe int IsMessageQueueEmpty(AltMessageQueue* queue)
    {
        return *(int*)((byte*)queue + 12) == 0 ? 1 : 0;
    }

    /// <summary>
    /// Same state transition as DeactivateQueue, to 2 or to 3 with pulse unless the state is
    /// already 2, but with no condition broadcasts; returns the previous state.
    /// </summary>
    internal static unsafe int SetMessageQueueState(AltMessageQueue* queue, int pulse)
    {
        int previousState = *(int*)((byte*)queue + 4);
        if (previousState != 2)
        {
            *(int*)((byte*)queue + 4) = pulse != 0 ? 3 : 2;
        }
        return previousState;
    }

    internal static unsafe int ActivateMessageQueue(AltMessageQueue* queue)
    {
        int previousState = *(int*)((byte*)queue + 4);
        *(int*)((byte*)queue + 4) = 1;
        return previousState;
    }

    /// <summary>
    /// Returns 0 without touching the queue, as does NoOpStatusAlt.
    /// </summary>
    internal static unsafe int NoOpStatus(AltMessageQueue* queue)
    {
        return 0;
    }

    internal static unsafe int NoOpStatusAlt(AltMessageQueue* queue)
    {
        return 0;
    }

    /// <summary>
    /// Alt counterpart of ResolveLink, with the same slot offsets and the same null result for a
    /// block in neither slot.
    /// </summary>
    internal static unsafe AltMessageBlock* ResolveAltLink(AltLinkPeer* peer, AltMessageBlock* orig)
    {
        AltMessageBlock* first = *(AltMessageBlock**)((byte*)peer + 4);
        AltMessageBlock* second = *(AltMessageBlock**)((byte*)peer + 8);
        if (first == orig)
        {
            return second;
        }
        if (second == orig)
        {
            return first;
        }
        return null;
    }

    internal static unsafe sbyte* GetAltLinkData(AltLinkPeer* peer)
    {
        return (sbyte*)((byte*)peer + 12);
    }

    /// <summary>
    /// Stores AcquireMutex's return code at offset 4 and returns it; a return of -1 makes
    /// IsHandleValid report the wrapper as closed.
    /// </summary>
    internal static unsafe int OpenHandle(HandleWrapper* handle)
    {
        *(int*)((byte*)handle + 4) = AcquireMutex(*(ACE_Thread_Mutex**)handle);
        return *(int*)((byte*)handle + 4);
    }

    /// <summary>
    /// A stored -1 returns -1 at once, so release happens at most once per open. Otherwise the slot
    /// is marked -1 before ReleaseMutex runs, leaving the wrapper closed whatever ReleaseMutex
    /// returns, and that result is passed back.
    /// </summary>
    internal static unsafe int CloseHandleValue(HandleWrapper* handle)
    {
        if (*(int*)((byte*)handle + 4) == -1)
        {
            return -1;
        }
        *(int*)((byte*)handle + 4) = -1;
        return ReleaseMutex(*(ACE_Thread_Mutex**)handle);
    }

    internal static unsafe void ResetPort(PortBlock* port)
    {
    }

    /// <summary>
    /// TriPdu fields used here: length written at offset 20, flags read at 28, checksum read at 32.
    /// </summary>
    internal static unsafe void SetPduLength(TriPdu* pdu, uint d)
    {
        *(uint*)((byte*)pdu + 20) = d;
    }

    internal static unsafe uint GetPduFlags(TriPdu* pdu)
    {
        return *(uint*)((byte*)pdu + 28);
    }

    internal static unsafe uint GetPduChecksum(TriPdu* pdu)
    {
        return *(uint*)((byte*)pdu + 32);
    }

    /// <summary>
    /// Copies through SgfCpyMem with a count of 5; CopyAliasInfo, CopyMessageKey and CopyLocation
    /// differ only in the count they pass (16, 2 and 8).
    /// </summary>
    internal static unsafe void CopyMessageHead(CmiMsgHead* target, CmiMsgHead* m)
    {
        SgfCpyMem((uint*)target, (uint*)m, 5u);
    }

    internal static unsafe void CopyAliasInfo(CmiAlias* target, CmiAlias* m)
    {
        SgfCpyMem((uint*)target, (uint*)m, 16u);
    }

    internal static unsafe uint GetPduValueCount(CSgfPdu_1Value* pdu)
    {
        return *(uint*)((byte*)pdu + 344);
    }

    /// <summary>
    /// Treats the trash pointer as lying 16 bytes past the start of a TriPdu and hands that start
    /// address to ReleasePdu.
    /// </summary>
    internal static unsafe void ReleaseTrashPdu(CSgfTrashPdu* trash)
    {
        ReleasePdu((TriPdu*)((byte*)trash - 16));
    }

    /// <summary>
    /// Same 16-byte step back, here to the enclosing CTriOda passed to ReleaseOda.
    /// </summary>
    internal static unsafe void ReleaseTrashOda(CSgfTrashOda* trash)
    {
        ReleaseOda((CTriOda*)((byte*)trash - 16));
    }

    internal static unsafe void ResetClient(CCmiClient* client)
    {
    }

    internal static unsafe void ShutdownClient(CCmiClient* client)
    {
    }

    /// <summary>
    /// Ignores the client, key and message data and replies through RespondWithStatus with
    /// DefaultRequestStatus; the nine Respond methods below do the same regardless of their
    /// arguments.
    /// </summary>
    internal static unsafe void RespondCannedMessage(CCmiClient* client, CmiMessageKey* MsgKey, CmiCannedMsgInfo* MsgData, CCmiRspTx_General* ResponderP)
    {
        RespondWithStatus(ResponderP, DefaultRequestStatus);
    }

    internal static unsafe void RespondCannedAck(CCmiClient* client, CmiMessageKey* MsgKey, CmiCannedMsgInfo* MsgData, CCmiRspTx_General* ResponderP)
    {
        RespondWithStatus(ResponderP, DefaultRequestStatus);
    }

    internal static unsafe void RespondResult(CCmiClient* client, CmiMessageKey* MsgKey, uint Result, CCmiRspTx_General* ResponderP)
    {
        RespondWithStatus(ResponderP, DefaultRequestStatus);
    }

    internal static unsafe void RespondStatus(CCmiClient* client, CmiMessageKey* MsgKey, uint StatusCode, CCmiRspTx_General* ResponderP)
    {
        RespondWithStatus(ResponderP, DefaultRequestStatus);
    }

    internal static unsafe void RespondMcrInfo(CCmiClient* client, CmiMessageKey* MsgKey, CmiMCRInfo* MsgData, CCmiRspTx_General* ResponderP)
    {
        RespondWithStatus(ResponderP, DefaultRequestStatus);
    }

    internal static unsafe void RespondServiceLevel(CCmiClient* client, CmiServiceLevel* SL, CCmiRspTx_General* ResponderP)
    {
        RespondWithStatus(ResponderP, DefaultRequestStatus);
    }

    internal static unsafe void RespondGroupInfo(CCmiClient* client, CmiMessageKey* GroupMsgKey, CmiGrpRspInfo* MsgData, CCmiRspTx_General* ResponderP)
    {
        RespondWithStatus(ResponderP, DefaultRequestStatus);
    }

    internal static unsafe void RespondForwardInfo(CCmiClient* client, CmiMessageKey* MsgKey, CmiFwdMsgInfo* FwdData, CCmiRspTx_General* ResponderP)
    {
        RespondWithStatus(ResponderP, DefaultRequestStatus);
    }

    internal static unsafe void RespondPhysicalAddress(CCmiClient* client, uint PAddr, CCmiRspTx_General* ResponderP)
    {
        RespondWithStatus(ResponderP, DefaultRequestStatus);
    }

    internal static unsafe void RespondDataIndex(CCmiClient* client, uint PAddr, uint DataIndex, CCmiRspTx_General* ResponderP)
    {
        RespondWithStatus(ResponderP, DefaultRequestStatus);
    }

    /// <summary>
    /// The handle's first field is the CTriOda pointer; true only when it equals pT.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool MatchesOdaPointer(OdaHandle* handle, CTriOda* pT)
    {
        return *(CTriOda**)handle == pT;
    }

    /// <summary>
    /// Returns true when the stored pointer differs from pT, the inverse of MatchesOdaPointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EqualsOdaPointer(OdaHandle* handle, CTriOda* pT)
    {
        return *(CTriOda**)handle != pT;
    }

    internal static unsafe CTriOda* GetOda(OdaHandle* handle)
    {
        return *(CTriOda**)handle;
    }

    internal static unsafe TriPdu* GetPdu(PduHandle* handle)
    {
        return *(TriPdu**)handle;
    }

    /// <summary>
    /// True when the PduHandle's stored pointer differs from pT.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPduPointerDifferent(PduHandle* handle, TriPdu* pT)
    {
        return *(TriPdu**)handle != pT;
    }

    internal static unsafe TriPdu* GetPduPointer(PduHandle* handle)
    {
        return *(TriPdu**)handle;
    }

    /// <summary>
    /// Reads the uint at offset 348 of the block; GetResponseCount reads the neighbouring uint at
    /// 344.
    /// </summary>
    internal static unsafe uint GetConfigValue(ConfigBlock* config)
    {
        return *(uint*)((byte*)config + 348);
    }

    internal static unsafe CmiAliasData* GetAliasData(AliasHolder* holder)
    {
        return *(CmiAliasData**)holder;
    }

    /// <summary>
    /// ImageRecordA and ImageRecordB both carry a 16-bit value at offset 352, while DataRecord and
    /// ImageRecordD keep a 32-bit value at the same offset.
    /// </summary>
    internal static unsafe ushort GetPortNumber(ImageRecordA* record)
    {
        return *(ushort*)((byte*)record + 352);
    }

    internal static unsafe ushort GetSecondaryPort(ImageRecordB* record)
    {
        return *(ushort*)((byte*)record + 352);
    }

    internal static unsafe uint GetSequenceNumber(DataRecord* record)
    {
        return *(uint*)((byte*)record + 352);
    }

    internal static unsafe uint GetTimeoutValue(ImageRecordD* record)
    {
        return *(uint*)((byte*)record + 352);
    }

    /// <summary>
    /// Transaction and session records keep their first value at offset 344, and sessions add a
    /// second uint at 348.
    /// </summary>
    internal static unsafe uint GetTransactionId(TransactionRecord* record)
    {
        return *(uint*)((byte*)record + 344);
    }

    internal static unsafe uint GetSessionId(SessionRecord* record)
    {
        return *(uint*)((byte*)record + 344);
    }

    internal static unsafe uint GetSessionFlags(SessionRecord* record)
    {
        return *(uint*)((byte*)record + 348);
    }

    internal static unsafe CTriEndpoint* GetResponseEndpoint(TriResponseReceiver* receiver)
    {
        return *(CTriEndpoint**)((byte*)receiver + 8);
    }

    internal static unsafe uint GetResponseLength(CTriRspTx* responder)
    {
        return *(uint*)((byte*)responder + 20);
    }

    internal static unsafe void CopyMessageKey(CmiMessageKey* target, CmiMessageKey* m)
    {
        SgfCpyMem((uint*)target, (uint*)m, 2u);
    }

    internal static unsafe void CopyLocation(CmiLocation* target, CmiLocation* m)
    {
        SgfCpyMem((uint*)target, (uint*)m, 8u);
    }

    /// <summary>
    /// Releases only when the handle holds a non-null endpoint, by calling the overload that takes
    /// CTriEndpoint*; the handle's slot is left unchanged, so GetEndpoint still returns the same
    /// pointer afterwards.
    /// </summary>
    internal static unsafe void ReleaseEndpoint(SharedHandle* handle)
    {
        CTriEndpoint* endpoint = *(CTriEndpoint**)handle;
        if (endpoint != null)
        {
            ReleaseEndpoint(endpoint);
        }
    }

    internal static unsafe CTriEndpoint* GetEndpoint(SharedHandle* handle)
    {
        return *(CTriEndpoint**)handle;
    }

    internal static unsafe uint GetRequestCount(RequestBlock* request)
    {
        return *(uint*)((byte*)request + 344);
    }

    internal static unsafe uint GetResponseCount(ConfigBlock* config)
    {
        return *(uint*)((byte*)config + 344);
    }

    internal static unsafe uint GetStringImageSize(SgfPduImage_String* image)
    {
        return 64u;
    }

    /// <summary>
    /// Requires Size of at least 24 bytes, then swaps only the first 32-bit word; smaller inputs
    /// return false and are left untouched. Example: Size 23 returns false, while Size 24 swaps the
    /// word and returns true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SwapEncryptionKey(DpiEncKey* key, uint Size)
    {
        if (Size >= 24u)
        {
            SgfByteSwap((uint*)key);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Unchecked variant: swaps the first word without any size test.
    /// </summary>
    internal static unsafe void SwapEncryptionKeyFields(DpiEncKey* key)
    {
        SgfByteSwap((uint*)key);
    }

    internal static unsafe uint GetGeneralStatus(CDpiPdu_RspGeneral* response)
    {
        return *(uint*)((byte*)response + 344);
    }

    internal static unsafe void InitDpiClient(CDpiClient* client)
    {
    }

    internal static unsafe void CloseDpiClient(CDpiClient* client)
    {
    }

    /// <summary>
    /// Each of these getters reads the pointer stored as the holder's first field and returns it as
    /// the target type; none checks for null.
    /// </summary>
    internal static unsafe FirstTarget* GetFirstLinkTarget(FirstLinkHolder* holder)
    {
        return *(FirstTarget**)holder;
    }

    internal static unsafe BufferEntry* GetGroupLinkTarget(BufferListRef* holder)
    {
        return *(BufferEntry**)holder;
    }

    internal static unsafe AccountCollection* GetKeyLinkTarget(KeyLinkHolder* holder)
    {
        return *(AccountCollection**)holder;
    }

    internal static unsafe HandleListEntry* GetHeadLinkTarget(HandleListRef* holder)
    {
        return *(HandleListEntry**)holder;
    }

    internal static unsafe IndexEntry* GetJoinLinkTarget(IndexRef* holder)
    {
        return *(IndexEntry**)holder;
    }

    internal static unsafe DeviceCollection* GetLoopLinkTarget(LoopLinkHolder* holder)
    {
        return *(DeviceCollection**)holder;
    }

    internal static unsafe AliasCollection* GetOwnerLinkTarget(LogQueueRef* holder)
    {
        return *(AliasCollection**)holder;
    }

    internal static unsafe MapEntry* GetQueryLinkTarget(MapTableRef* holder)
    {
        return *(MapEntry**)holder;
    }

    internal static unsafe ReadTarget* GetReadLinkTarget(ReadLinkHolder* holder)
    {
        return *(ReadTarget**)holder;
    }

    internal static unsafe CanGroupCollection* GetSyncLinkTarget(StringPoolRef* holder)
    {
        return *(CanGroupCollection**)holder;
    }

    internal static unsafe PacketEntry* GetUnitLinkTarget(PacketQueueRef* holder)
    {
        return *(PacketEntry**)holder;
    }

    internal static unsafe EncKeyCollection* GetValueLinkTarget(TimerListRef* holder)
    {
        return *(EncKeyCollection**)holder;
    }

    internal static unsafe GroupCollection* GetVectorLinkTarget(SessionListRef* holder)
    {
        return *(GroupCollection**)holder;
    }

    internal static unsafe EventEntry* GetXferLinkTarget(EventListRef* holder)
    {
        return *(EventEntry**)holder;
    }

    internal static unsafe MessageEntry* GetYieldLinkTarget(MessageListRef* holder)
    {
        return *(MessageEntry**)holder;
    }

    internal static unsafe AddressEntry* GetZoneLinkTarget(AddressTableRef* holder)
    {
        return *(AddressEntry**)holder;
    }

    internal static unsafe GateTarget* GetGateLinkTarget(GateLinkHolder* holder)
    {
        return *(GateTarget**)holder;
    }

    internal static unsafe ChainHeader* GetHookLinkTarget(HookLinkHolder* holder)
    {
        return *(ChainHeader**)holder;
    }

    /// <summary>
    /// Fixed 8 for any two-value image.
    /// </summary>
    internal static unsafe uint GetTwoValueImageSize(SgfPduImage_2Value* image)
    {
        return 8u;
    }

    /// <summary>
    /// Returns true when one of the first Len bytes of the string is zero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SgfHasZTerm(sbyte* StringP, uint Len)
    {
        // memchr scans exactly Len bytes, so Len 0 always yields false, and bytes after a found
        // zero are not examined.
        return memchr((void*)StringP, 0, Len) != null;
    }

    /// <summary>
    /// Two adjacent 16-bit fields at offsets 0 and 2 each have their bytes exchanged, e.g. 0x0102
    /// becomes 0x0201; applying the method twice restores the original values.
    /// </summary>
    internal static unsafe void SwapScanZodFields(DpiScanZod* zod)
    {
        ushort* first = (ushort*)zod;
        *first = (ushort)((*first & 0xFF) << 8 | (*first & 0xFF00) >> 8);
        ushort* second = (ushort*)((byte*)zod + 2);
        *second = (ushort)((*second & 0xFF) << 8 | (*second & 0xFF00) >> 8);
    }

    /// <summary>
    /// Performs the same two 16-bit swaps as SwapScanZodFields.
    /// </summary>
    internal static unsafe void SwapScanZodHeader(DpiScanZod* zod)
    {
        ushort* first = (ushort*)zod;
        *first = (ushort)((*first & 0xFF) << 8 | (*first & 0xFF00) >> 8);
        ushort* second = (ushort*)((byte*)zod + 2);
        *second = (ushort)((*second & 0xFF) << 8 | (*second & 0xFF00) >> 8);
    }

    /// <summary>
    /// Hands the single 32-bit field at offset 0 to SgfByteSwap; SwapScanFreqFields does the same.
    /// </summary>
    internal static unsafe void SwapScanFreq(DpiScanFreq* freq)
    {
        SgfByteSwap((uint*)freq);
    }

    internal static unsafe void SwapScanFreqFields(DpiScanFreq* freq)
    {
        SgfByteSwap((uint*)freq);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SwapServicePlan(DpiServicePlan* plan, uint Size)
    {
        if (Size < 544u)
        {
            return false;
        }
        if (!SgfHasZTerm((sbyte*)((byte*)plan + 8), 24u))
        {
            return false;
        }
        SgfByteSwap((uint*)((byte*)plan + 4));
        SgfByteSwap((uint*)plan);
        for (int i = 0; i < 128; i++)
        {
            SgfByteSwap((uint*)((byte*)plan + 32 + i * 4));
        }
        return true;
    }

    /// <summary>
    /// Same swaps as SwapServicePlan without the size or terminator checks, so the caller must
    /// already know that the buffer spans 544 bytes.
    /// </summary>
    internal static unsafe void SwapServicePlanFields(DpiServicePlan* plan)
    {
        SgfByteSwap((uint*)((byte*)plan + 4));
        SgfByteSwap((uint*)plan);
        for (int i = 0; i < 128; i++)
        {
            SgfByteSwap((uint*)((byte*)plan + 32 + i * 4));
        }
    }

    /// <summary>
    /// Checks Size &gt;= 40 and a terminator in the 24-byte name at offset 8, then swaps the words
    /// at 4 and 0 and the 16-bit field at 32, which ends at byte 34.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SwapRegion(DpiRegion* region, uint Size)
    {
        if (Size < 40u)
        {
            return false;
        }
        if (!SgfHasZTerm((sbyte*)((byte*)region + 8), 24u))
        {
            return false;
        }
        SgfByteSwap((uint*)((byte*)region + 4));
        SgfByteSwap((uint*)region);
        ushort* value = (ushort*)((byte*)region + 32);
        *value = (ushort)((*value & 0xFF) << 8 | (*value & 0xFF00) >> 8);
        return true;
    }

    /// <summary>
    /// Unchecked counterpart of SwapRegion, performing the same three swaps.
    /// </summary>
    internal static unsafe void SwapRegionFields(DpiRegion* region)
    {
        SgfByteSwap((uint*)((byte*)region + 4));
        SgfByteSwap((uint*)region);
        ushort* value = (ushort*)((byte*)region + 32);
        *value = (ushort)((*value & 0xFF) << 8 | (*value & 0xFF00) >> 8);
    }

    /// <summary>
    /// Same checks as SwapRegion, 40 bytes and a terminated name at offset 8, but only the words at
    /// 4 and 0 are swapped.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SwapHix(DpiHix* hix, uint Size)
    {
        if (Size < 40u)
        {
            return false;
        }
        if (!SgfHasZTerm((sbyte*)((byte*)hix + 8), 24u))
        {
            return false;
        }
        SgfByteSwap((uint*)((byte*)hix + 4));
        SgfByteSwap((uint*)hix);
        return true;
    }

    internal static unsafe void SwapHixFields(DpiHix* hix)
    {
        SgfByteSwap((uint*)((byte*)hix + 4));
        SgfByteSwap((uint*)hix);
    }

    /// <summary>
    /// Needs only the 4 bytes of the single word it swaps; Size below 4 returns false with nothing
    /// changed.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SwapU32Key(DpiU32Key* key, uint Size)
    {
        if (Size >= 4u)
        {
            SgfByteSwap((uint*)key);
            return true;
        }
        return false;
    }

    internal static unsafe void SwapU32KeyFields(DpiU32Key* key)
    {
        SgfByteSwap((uint*)key);
    }

    /// <summary>
    /// Size 36 covers the 4-byte value at offset 0 plus the 32-byte name at offset 4, and the name
    /// must hold a zero within those 32 bytes before the value is swapped. The name bytes
    /// themselves are never swapped.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SwapU32AndNameKey(DpiU32AndNameKey* key, uint Size)
    {
        if (Size < 36u)
        {
            return false;
        }
        if (!SgfHasZTerm((sbyte*)((byte*)key + 4), 32u))
        {
            return false;
        }
        SgfByteSwap((uint*)key);
        return true;
    }

    /// <summary>
    /// Swaps the value without any size or terminator check.
    /// </summary>
    internal static unsafe void SwapU32AndNameKeyFields(DpiU32AndNameKey* key)
    {
        SgfByteSwap((uint*)key);
    }
}
