/*
 * Reads and writes raw native structures through fixed byte offsets, with pointers held as 32-bit
 * integers. Log entries keep their text from offset 26 up to a 24-byte key set at offset 260, with
 * a cached text length at offset 284. BuildLogKey and InitFilterMatch turn key sets and type
 * strings into four-slot keys. Other wrappers step and compare container iterators, expose tree
 * and list node fields, and free node chains. SgfTimeVal keeps the year at 4, month at 6, day at
 * 7, hour at 8 and minute at 9, and the calendar, daylight and GPS helpers share that layout.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
	internal static unsafe std.abk* IdentityAbkPointer(std.abk* target, TagBuffer* tag)
	{
		return target;
	}

	/// <summary>
	/// Copies the 32-bit link value from _Val into _Ptr. A null _Ptr makes the call do nothing, and
	/// _Val is dereferenced only when _Ptr is non-null.
	/// </summary>
	internal static unsafe void AssignNodeHandle(std.aba._Node** _Ptr, std.aba._Node** _Val)
	{
		if (_Ptr != null)
		{
			*(uint*)_Ptr = *(uint*)_Val;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CompareCfgNdxNames(std.zv* comparer, CfgIndexedName* _Left, CfgIndexedName* _Right)
	{
		return pso(_Left, _Right);
	}

	internal static unsafe std.bidirectional_iterator_tag* IdentityBidirectionalTag(std.bidirectional_iterator_tag* tag, std.jd.iterator* iter)
	{
		return tag;
	}

	/// <summary>
	/// The trailer is the address 32 bytes past the start of the log file object, and nothing is
	/// read from it.
	/// </summary>
	internal static unsafe byte* GetLogFileTrailer(CSgfLogFile* logFile)
	{
		return (byte*)logFile + 32;
	}

	/// <summary>
	/// Compares the 32-bit value at offset 184 of the actor with the result of GetElapsedCount,
	/// cast to int, and is true only when they are exactly equal.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsActorCurrentThread(CSgfActor1* actor)
	{
		return *(int*)((byte*)actor + 184) == (int)GetElapsedCount();
	}

	/// <summary>
	/// Zeroes all 24 bytes of the set: four type bytes at offset 0, four 32-bit values at offsets 4
	/// to 16, and the entry count at offset 20. A cleared set gives no matches in BuildLogKey.
	/// </summary>
	internal static unsafe CSgfLogKeySet* ClearLogKeySet(CSgfLogKeySet* keySet)
	{
		SgfZeroBest((void*)keySet, 24u);
		return keySet;
	}

	/// <summary>
	/// The key set begins at offset 260, where the 234-byte text area that starts at offset 26 ends
	/// (26 + 234 = 260).
	/// </summary>
	internal static unsafe CSgfLogKeySet* GetLogEntryKeySet(CSgfLogEntry* entry)
	{
		return (CSgfLogKeySet*)((byte*)entry + 260);
	}

	/// <summary>
	/// The length is computed once and cached at offset 284. The first zero byte, searched for in
	/// up to 234 bytes starting at offset 26, is used as the end of the text. If there is none
	/// the cache stays at 0, and the next call computes it again.
	/// </summary>
	internal static unsafe uint GetLogEntryLength(CSgfLogEntry* entry)
	{
		// Zero also means "not yet computed", so an entry with empty text stores 0 and rescans its
		// text on every call.
		if (*(int*)((byte*)entry + 284) == 0)
		{
			byte* terminator = (byte*)memchr((byte*)entry + 26, 0, 234u);
			if (terminator != null)
			{
				*(int*)((byte*)entry + 284) = (int)(terminator - ((byte*)entry + 26));
			}
		}
		return (uint)(*(int*)((byte*)entry + 284));
	}

	/// <summary>
	/// Stores the filter pointer at offset 8, then looks for KeyType among the first four bytes of
	/// KeyTypeStringP. On a match, offset 0 gets KeyVal and offset 4 gets the slot index; with no
	/// match they stay 0 and -1. The loop never stops early, so a later match overwrites an earlier
	/// one: types 5, 8, 5 with KeyType 5 keep index 2.
	/// </summary>
	internal static unsafe CSgfLogFilterMatch* InitFilterMatch(CSgfLogFilterMatch* match, CSgfLogFilter* FilterP, sbyte* KeyTypeStringP, sbyte KeyType, uint KeyVal)
	{
		*(int*)((byte*)match + 8) = (int)FilterP;
		*(int*)((byte*)match + 4) = -1;
		*(int*)match = 0;
		// All four bytes are read, even past a zero byte, so KeyTypeStringP needs at least four
		// readable bytes.
		for (uint index = 0u; index != 4u; index++)
		{
			if (KeyTypeStringP[index] == KeyType)
			{
				*(int*)match = (int)KeyVal;
				*(int*)((byte*)match + 4) = (int)index;
			}
		}
		return match;
	}

	/// <summary>
	/// Fills the four 32-bit slots of Key from the key set. For each type byte in KeyTypeP, the
	/// first key-set entry with the same type supplies its value from offset 4 + index * 4, and
	/// unmatched slots keep 0. Example: set types {7, 3} with values {100, 200} and KeyTypeP {3, 9,
	/// 0} give Key {200, 0, 0, 0}.
	/// </summary>
	internal static unsafe void BuildLogKey(CSgfLogKeySet* keySet, uint* Key, byte* KeyTypeP)
	{
		SgfZeroBest((void*)Key, 16u);
		for (uint slot = 0u; slot != 4u; slot++)
		{
			// A zero type byte ends the request, so later slots stay zero even if nonzero bytes
			// follow.
			if (KeyTypeP[slot] == 0)
			{
				break;
			}
			// The entry count comes from offset 20 of the key set, and a count of 0 leaves every
			// slot at zero.
			for (uint index = 0u; (int)index != *(int*)((byte*)keySet + 20); index++)
			{
				if (KeyTypeP[slot] == *((byte*)keySet + index))
				{
					Key[slot] = *(uint*)((byte*)keySet + 4 + index * 4u);
					break;
				}
			}
		}
	}

	internal static unsafe std.acc.iterator* SkipIteratorRange(std.acc.iterator* first, std.acc.iterator* last)
	{
		qhl((std.acc.const_iterator*)first, (std.acc.const_iterator*)last);
		return first;
	}

	internal static unsafe std.acg.iterator* EraseIteratorRange(std.acg.iterator* first, std.acg.iterator* last)
	{
		qib((std.acg.const_iterator*)first, (std.acg.const_iterator*)last);
		return first;
	}

	internal static unsafe cv* ResetCounter(cv* counter)
	{
		*(uint*)counter = 0u;
		return counter;
	}

	internal static unsafe dw* ResetDwordValue(dw* value)
	{
		*(uint*)value = 0u;
		return value;
	}

	internal static unsafe std.acl* GetIteratorTarget(std.acc.iterator* iter)
	{
		return qlt((std.acc.const_iterator*)iter);
	}

	internal static unsafe std.acc.iterator* IncrementIterator(std.acc.iterator* iter)
	{
		qlu((std.acc.const_iterator*)iter);
		return iter;
	}

	/// <summary>
	/// Negates qkn, so true means the two iterators differ.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IteratorsNotEqual(std.acc.const_iterator* iter, std.acc.const_iterator* _Right)
	{
		return !qkn(iter, _Right);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ConstIteratorsNotEqual(std.acg.const_iterator* iter, std.acg.const_iterator* _Right)
	{
		return !qiz(iter, _Right);
	}

	internal static unsafe std.ack* GetConstIteratorTarget(std.acg.iterator* iter)
	{
		return qlv((std.acg.const_iterator*)iter);
	}

	internal static unsafe std.acg.iterator* IncrementConstIterator(std.acg.iterator* iter)
	{
		qlx((std.acg.const_iterator*)iter);
		return iter;
	}

	/// <summary>
	/// Builds a two-word pair with the string pointer at offset 0 and the logger pointer at offset
	/// 4. Each is copied as a 32-bit value from what _Val1 and _Val2 point to.
	/// </summary>
	internal static unsafe std.ack* InitLoggerPair(std.ack* pair, sbyte** _Val1, CSgfLogger** _Val2)
	{
		*(int*)pair = *(int*)_Val1;
		*(int*)((byte*)pair + 4) = *(int*)_Val2;
		return pair;
	}

	/// <summary>
	/// Each Release*Buffer helper passes its container to DestroyContainerBase as the
	/// secure-container base type. They differ only in the static type they accept.
	/// </summary>
	internal static unsafe void ReleaseVectorBuffer(std.acm* container)
	{
		DestroyContainerBase((std._Container_base_secure*)container);
	}

	internal static unsafe void ReleaseDequeBuffer(std.acn* container)
	{
		DestroyContainerBase((std._Container_base_secure*)container);
	}

	internal static unsafe void ReleaseSetBuffer(std.acp* container)
	{
		DestroyContainerBase((std._Container_base_secure*)container);
	}

	internal static unsafe void ReleaseMapBuffer(std.acq* container)
	{
		DestroyContainerBase((std._Container_base_secure*)container);
	}

	[SpecialName]
	internal static unsafe std.aci* AssignIteratorBase(std.aci* target, std.aci* source)
	{
		mes((std._Iterator_base*)target, (std._Iterator_base*)source);
		return target;
	}

	internal static unsafe void ReleaseStringBuffer(std.acr* container)
	{
		DestroyContainerBase((std._Container_base_secure*)container);
	}

	internal static unsafe void ReleaseTreeBuffer(std.acs* container)
	{
		DestroyContainerBase((std._Container_base_secure*)container);
	}

	[SpecialName]
	internal static unsafe std.acj* AssignIteratorBaseAlt(std.acj* target, std.acj* source)
	{
		mes((std._Iterator_base*)target, (std._Iterator_base*)source);
		return target;
	}

	internal static unsafe void ReleaseListBuffer(std.act* container)
	{
		DestroyContainerBase((std._Container_base_secure*)container);
	}

	internal static unsafe void ReleaseQueueBuffer(std.acu* container)
	{
		DestroyContainerBase((std._Container_base_secure*)container);
	}

	/// <summary>
	/// Reads the head-node pointer stored as a 32-bit value at offset 20 of the container.
	/// GetContainerHeadLeft and GetContainerHeadRight add 4 and 8 to that head address.
	/// </summary>
	internal static unsafe std.acr._Node** GetContainerHead(std.acc* container)
	{
		return (std.acr._Node**)(*(int*)((byte*)container + 20));
	}

	internal static unsafe void ReleaseHashBuffer(std.adb* container)
	{
		DestroyContainerBase((std._Container_base_secure*)container);
	}

	internal static unsafe TagRecord* IdentityAcv(TagRecord* record)
	{
		return record;
	}

	/// <summary>
	/// In acs nodes, the byte at 21 is the end marker tested by FreeListNodesRecursive and the byte
	/// at 20 is the one GetNodeColorFlag returns. The value starts at 12, and the links sit at 0, 4
	/// and 8.
	/// </summary>
	internal static unsafe sbyte* GetNodeIsNilFlag(std.acs._Node* _Pnode)
	{
		return (sbyte*)((byte*)_Pnode + 21);
	}

	internal static unsafe sbyte** GetNodeValuePointer(std.acs._Node* _Pnode)
	{
		return (sbyte**)((byte*)_Pnode + 12);
	}

	internal static unsafe std.acs._Node** GetNodeSelfLink(std.acs._Node* _Pnode)
	{
		return (std.acs._Node**)_Pnode;
	}

	internal static unsafe std.acs._Node** GetNodeRightLink(std.acs._Node* _Pnode)
	{
		return (std.acs._Node**)((byte*)_Pnode + 8);
	}

	/// <summary>
	/// Reads the same head pointer at offset 20 as GetContainerHead, typed for acs nodes.
	/// GetListHeadSentinel and GetListHeadNext return fields 4 and 8 of that head node.
	/// </summary>
	internal static unsafe std.acs._Node** GetListHead(std.acg* list)
	{
		return (std.acs._Node**)(*(int*)((byte*)list + 20));
	}

	internal static unsafe std.acs._Node** GetListHeadSentinel(std.acg* list)
	{
		return (std.acs._Node**)(*(int*)((byte*)list + 20) + 4);
	}

	internal static unsafe sbyte** GetStringPointerFromVal(std.ack* _Val)
	{
		return (sbyte**)_Val;
	}

	internal static unsafe void ReleaseSecureContainer(std.adj* container)
	{
		DestroyContainerBase((std._Container_base_secure*)container);
	}

	internal static unsafe TagPacket* IdentityAdc(TagPacket* packet)
	{
		return packet;
	}

	internal static unsafe std.acl* GetIteratorValueTarget(std.acc.iterator* iter)
	{
		return qlt((std.acc.const_iterator*)iter);
	}

	internal static unsafe std.acc.const_iterator* AdvanceConstIterator(std.acc.const_iterator* iter)
	{
		qlu(iter);
		return iter;
	}

	internal static unsafe std.acg.const_iterator* AdvanceConstListIterator(std.acg.const_iterator* iter)
	{
		qlx(iter);
		return iter;
	}

	/// <summary>
	/// Reads the node pointer held as a 32-bit value at offset 8 inside the const iterator.
	/// </summary>
	internal static unsafe std.acs._Node* GetConstIteratorNode(std.acg.const_iterator* iter)
	{
		return (std.acs._Node*)(*(int*)((byte*)iter + 8));
	}

	internal static unsafe std.ack* GetListIteratorTarget(std.acg.iterator* iter)
	{
		return qlv((std.acg.const_iterator*)iter);
	}

	internal static unsafe std.acg.iterator* AdvanceListIterator(std.acg.iterator* iter)
	{
		qmp((std.acg.const_iterator*)iter);
		return iter;
	}

	/// <summary>
	/// Zeroes both 32-bit words of the header. ResetIteratorState, ResetHeaderPair and
	/// ResetIteratorStateAlt do the same for their own types.
	/// </summary>
	internal static unsafe std.acd* ResetPairHeader(std.acd* header)
	{
		*(uint*)header = 0u;
		*((uint*)header + 1) = 0u;
		return header;
	}

	internal static unsafe std.aci* ResetIteratorState(std.aci* iter)
	{
		*(uint*)iter = 0u;
		*((uint*)iter + 1) = 0u;
		return iter;
	}

	[SpecialName]
	internal static unsafe std.acd* AssignPairBase(std.acd* target, std.acd* source)
	{
		mes((std._Iterator_base*)target, (std._Iterator_base*)source);
		return target;
	}

	internal static unsafe std.ace* ResetHeaderPair(std.ace* header)
	{
		*(uint*)header = 0u;
		*((uint*)header + 1) = 0u;
		return header;
	}

	internal static unsafe std.acj* ResetIteratorStateAlt(std.acj* iter)
	{
		*(uint*)iter = 0u;
		*((uint*)iter + 1) = 0u;
		return iter;
	}

	[SpecialName]
	internal static unsafe std.ace* AssignHeaderBase(std.ace* target, std.ace* source)
	{
		mes((std._Iterator_base*)target, (std._Iterator_base*)source);
		return target;
	}

	/// <summary>
	/// In acr nodes, the links are at 0, 4 and 8, the mapped value starts at 12, and the flag bytes
	/// are at 28 and 29. Byte 29 is the stop test in FreeContainerNodesRecursive.
	/// </summary>
	internal static unsafe std.acr._Node** GetNodeSelfPointer(std.acr._Node* _Pnode)
	{
		return (std.acr._Node**)_Pnode;
	}

	internal static unsafe std.acr._Node** GetNodePrevLink(std.acr._Node* _Pnode)
	{
		return (std.acr._Node**)((byte*)_Pnode + 4);
	}

	internal static unsafe std.acr._Node** GetNodeNextLink(std.acr._Node* _Pnode)
	{
		return (std.acr._Node**)((byte*)_Pnode + 8);
	}

	[SpecialName]
	internal static unsafe TagRecord* AssignAcvValue(TagRecord* target, TagRecord* source)
	{
		return target;
	}

	internal static unsafe void FreeNodeBlock(std.adk* allocator, std.acr._Node* _Ptr, uint count)
	{
		delete((void*)_Ptr);
	}

	internal static unsafe void DiscardNodePointer(std.adl* allocator, std.acr._Node** _Ptr)
	{
	}

	internal static unsafe sbyte* GetNodeColorFlag(std.acs._Node* _Pnode)
	{
		return (sbyte*)((byte*)_Pnode + 20);
	}

	internal static unsafe std.acs._Node** GetNodeLeftLink(std.acs._Node* _Pnode)
	{
		return (std.acs._Node**)((byte*)_Pnode + 4);
	}

	internal static unsafe std.ack* GetNodeValueStorage(std.acs._Node* _Pnode)
	{
		return (std.ack*)((byte*)_Pnode + 12);
	}

	/// <summary>
	/// Returns 536870911 (2^29 - 1) whatever the list holds, and never reads the list pointer.
	/// </summary>
	internal static unsafe uint GetListMaxSize(std.acg* list)
	{
		uint maxSize = 536870911u;
		return (0u < maxSize) ? maxSize : 1u;
	}

	internal static unsafe std.acs._Node** GetListHeadNext(std.acg* list)
	{
		return (std.acs._Node**)(*(int*)((byte*)list + 20) + 8);
	}

	[SpecialName]
	internal static unsafe TagPacket* AssignAdcValue(TagPacket* target, TagPacket* source)
	{
		return target;
	}

	internal static unsafe void FreeTreeNodeBlock(std.adm* allocator, std.acs._Node* _Ptr, uint count)
	{
		delete((void*)_Ptr);
	}

	internal static unsafe void DiscardTreeNodePointer(std.adn* allocator, std.acs._Node** _Ptr)
	{
	}

	internal static unsafe std.acg.const_iterator* StepConstListIterator(std.acg.const_iterator* iter)
	{
		qmp(iter);
		return iter;
	}

	internal static unsafe sbyte* GetNodeEndFlag(std.acr._Node* _Pnode)
	{
		return (sbyte*)((byte*)_Pnode + 29);
	}

	internal static unsafe std.acl* GetNodeMappedValue(std.acr._Node* _Pnode)
	{
		return (std.acl*)((byte*)_Pnode + 12);
	}

	internal static unsafe std.acr._Node** GetContainerHeadRight(std.acc* container)
	{
		return (std.acr._Node**)(*(int*)((byte*)container + 20) + 8);
	}

	internal static unsafe std.acr._Node** GetContainerHeadLeft(std.acc* container)
	{
		return (std.acr._Node**)(*(int*)((byte*)container + 20) + 4);
	}

	/// <summary>
	/// Frees a subtree by recursing into the pointer at offset 8, then moving along the pointer at
	/// offset 0 in a loop and deleting each visited node. A node whose byte at offset 21 is nonzero
	/// ends the walk and is not deleted. Stack depth grows only with recursion through offset 8.
	/// </summary>
	internal static unsafe void FreeListNodesRecursive(std.acg* list, std.acs._Node* _Rootnode)
	{
		std.acs._Node* node = _Rootnode;
		while (*((sbyte*)node + 21) == 0)
		{
			FreeListNodesRecursive(list, (std.acs._Node*)(*(int*)((byte*)node + 8)));
			// The next node is read before the current one is deleted; swapping these steps would
			// read freed memory.
			node = (std.acs._Node*)(*(int*)node);
			delete((void*)_Rootnode);
			_Rootnode = node;
		}
	}

	internal static unsafe uint GetAdcMaxSize(TagPacket* packet)
	{
		uint maxSize = 536870911u;
		return (0u < maxSize) ? maxSize : 1u;
	}

	internal static unsafe std.acs._Node* AllocateTreeNodes(std.adm* allocator, uint _Count)
	{
		return qnr(_Count, (std.acs._Node*)null);
	}

	internal static unsafe void DeallocateTreeNode(std.adm* allocator, std.acs._Node* _Ptr)
	{
	}

	internal static unsafe sbyte* GetNodeStopFlag(std.acr._Node* _Pnode)
	{
		return (sbyte*)((byte*)_Pnode + 28);
	}

	/// <summary>
	/// Walks acr nodes the same way as FreeListNodesRecursive, with the byte at offset 29 as the
	/// end marker.
	/// </summary>
	internal static unsafe void FreeContainerNodesRecursive(std.acc* container, std.acr._Node* _Rootnode)
	{
		std.acr._Node* node = _Rootnode;
		while (*((sbyte*)node + 29) == 0)
		{
			FreeContainerNodesRecursive(container, (std.acr._Node*)(*(int*)((byte*)node + 8)));
			node = (std.acr._Node*)(*(int*)node);
			delete((void*)_Rootnode);
			_Rootnode = node;
		}
	}

	internal static unsafe std.acr._Node* AllocateListNodes(std.adk* allocator, uint _Count)
	{
		return qnu(_Count, (std.acr._Node*)null);
	}

	internal static unsafe void DeallocateListNode(std.adk* allocator, std.acr._Node* _Ptr)
	{
	}

	internal static unsafe void AssignNodeLinkPointer(std.adl* allocator, std.acr._Node** _Ptr, std.acr._Node** _Val)
	{
		if (_Ptr != null)
		{
			*(uint*)_Ptr = *(uint*)_Val;
		}
	}

	internal static unsafe void AssignTreeLinkPointer(std.adn* allocator, std.acs._Node** _Ptr, std.acs._Node** _Val)
	{
		if (_Ptr != null)
		{
			*(uint*)_Ptr = *(uint*)_Val;
		}
	}

	internal static unsafe std.acr._Node* GetConstIteratorLink(std.acc.const_iterator* iter)
	{
		return (std.acr._Node*)(*(int*)((byte*)iter + 8));
	}

	internal static unsafe std.adb* InitializeContainerBase(std.adb* container, TagRecord* record)
	{
		InitContainerBase((std._Container_base_secure*)container);
		return container;
	}

	internal static unsafe std.adj* InitializeSecureContainer(std.adj* container, TagPacket* packet)
	{
		InitContainerBase((std._Container_base_secure*)container);
		return container;
	}

	/// <summary>
	/// Stores the mutex pointer at offset 0 and a zero state at offset 4, then acquires the mutex
	/// at once. Each call should be paired with ReleaseRecursiveLock on the same guard.
	/// </summary>
	internal static unsafe sc* InitializeRecursiveLock(sc* guard, ACE_Recursive_Thread_Mutex* l)
	{
		*(int*)guard = (int)l;
		*((int*)guard + 1) = 0;
		LockRecursiveMutex(guard);
		return guard;
	}

	internal static unsafe void ReleaseRecursiveLock(sc* guard)
	{
		UnlockRecursiveMutex(guard);
	}

	internal static unsafe void DiscardListNodeSlot(std.acr._Node** _Ptr)
	{
	}

	internal static unsafe void DiscardTreeNodeSlot(std.acs._Node** _Ptr)
	{
	}

	internal static unsafe std.adl* IdentityAdl(std.adl* allocator, TagRecord* record)
	{
		return allocator;
	}

	internal static unsafe std.adn* IdentityAdn(std.adn* allocator, TagPacket* packet)
	{
		return allocator;
	}

	internal static unsafe void DiscardTreeNode(std.acs._Node* _Ptr)
	{
	}

	internal static unsafe std.adk* IdentityAdk(std.adk* allocator, TagRecord* record)
	{
		return allocator;
	}

	internal static unsafe void DiscardListNode(std.acr._Node* _Ptr)
	{
	}

	internal static unsafe void AssignListNodeLink(std.acr._Node** _Ptr, std.acr._Node** _Val)
	{
		if (_Ptr != null)
		{
			*(uint*)_Ptr = *(uint*)_Val;
		}
	}

	internal static unsafe std.adm* IdentityAdm(std.adm* allocator, TagPacket* packet)
	{
		return allocator;
	}

	internal static unsafe void AssignTreeNodeLink(std.acs._Node** _Ptr, std.acs._Node** _Val)
	{
		if (_Ptr != null)
		{
			*(uint*)_Ptr = *(uint*)_Val;
		}
	}

	/// <summary>
	/// Orders by the addresses held in the two pointers, read as unsigned 32-bit numbers; the
	/// strings they point to are never compared.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLessPointer(std.abv* comparer, sbyte** _Left, sbyte** _Right)
	{
		return (uint)(*_Left) < (uint)(*_Right);
	}

	/// <summary>
	/// Stores the acquire result in the guard's state word and returns it. UnlockRecursiveMutex
	/// treats -1 there as "not held".
	/// </summary>
	internal static unsafe int LockRecursiveMutex(sc* guard)
	{
		*((int*)guard + 1) = AcquireRecursiveMutex((ACE_Recursive_Thread_Mutex*)(*(int*)guard));
		return *((int*)guard + 1);
	}

	internal static unsafe int UnlockRecursiveMutex(sc* guard)
	{
		int result;
		// A state of -1 makes unlock return -1 without releasing, so a second unlock never
		// releases the mutex again. The state is set to -1 before the release call, so the guard
		// counts as free whatever the release returns.
		if (*((int*)guard + 1) == -1)
		{
			result = -1;
		}
		else
		{
			*((int*)guard + 1) = -1;
			result = ReleaseRecursiveMutex((ACE_Recursive_Thread_Mutex*)(*(int*)guard));
		}
		return result;
	}

	internal static unsafe std.bidirectional_iterator_tag* IdentityBidirectionalTagFromIter(std.bidirectional_iterator_tag* tag, std.acg.iterator* iter)
	{
		return tag;
	}

	internal static unsafe sbyte* __insecure_strcpy(sbyte* _Dest, sbyte* _Source)
	{
		return strcpy(_Dest, _Source);
	}

	/// <summary>
	/// Copies into the buffer that *_Dest points to, not into _Dest, and that buffer must hold
	/// _Source and its terminator.
	/// </summary>
	internal static unsafe sbyte* CopyStringToPointer(sbyte** _Dest, sbyte* _Source)
	{
		return strcpy(*_Dest, _Source);
	}

	/// <summary>
	/// _time32 returns the current time in seconds since 1970 and also writes it to _Time when
	/// _Time is non-null.
	/// </summary>
	internal static unsafe int GetCurrentTime32(int* _Time)
	{
		return _time32(_Time);
	}

	/// <summary>
	/// Zeroes 16 bytes, then sets the year to 1970, month 1 and day 1, so hour, minute and the byte
	/// at 10 start at 0. The short at offset 2 is set to 32767.
	/// </summary>
	internal static unsafe void InitializeTimeVal(SgfTimeVal* time)
	{
		SgfZeroBest((void*)time, 16u);
		*(short*)((byte*)time + 4) = 1970;
		*((sbyte*)time + 6) = 1;
		*((sbyte*)time + 7) = 1;
		*(short*)((byte*)time + 2) = 32767;
	}

	internal static byte GetZeroByte()
	{
		return 0;
	}

	/// <summary>
	/// Walks four 16-byte entries (64 bytes), counting i from 3 down to 0, and passes both 8-byte
	/// values of each entry to NormalizeTimeValue.
	/// </summary>
	internal static unsafe CSgfTime.GlobalData* DestroyGlobalTimeValues(CSgfTime.GlobalData* data)
	{
		byte* entry = (byte*)data;
		int i = 3;
		while (i >= 0)
		{
			NormalizeTimeValue((ACE_Time_Value*)entry);
			NormalizeTimeValue((ACE_Time_Value*)(entry + 8));
			entry += 16;
			i--;
		}
		return data;
	}

	internal static unsafe CSgfTime.TimeRec* DestroyTimeRec(CSgfTime.TimeRec* record)
	{
		NormalizeTimeValue((ACE_Time_Value*)record);
		NormalizeTimeValue((ACE_Time_Value*)((byte*)record + 8));
		return record;
	}

	/// <summary>
	/// Subtracts with a borrow into hours. An amount above 60 is split, so 130 becomes
	/// SubtractHours(2) then SubtractMinutes(10). Minute 10 minus 25 wraps to 60 - (25 - 10) = 45
	/// and borrows one hour. Exactly 60 takes the borrow path and leaves the minute unchanged.
	/// </summary>
	internal static unsafe void SubtractMinutes(SgfTimeVal* time, uint AdjMin)
	{
		byte* minute = (byte*)time + 9;
		if (AdjMin > 60u)
		{
			SubtractHours(time, AdjMin / 60u);
			SubtractMinutes(time, AdjMin % 60u);
		}
		else if (*minute >= AdjMin)
		{
			*minute = (byte)(*minute - (int)AdjMin);
		}
		else
		{
			*minute = (byte)(60 - ((int)AdjMin - *minute));
			SubtractHours(time, 1u);
		}
	}

	/// <summary>
	/// Adds with a carry into hours. An amount above 60 is split, so 150 becomes AddHours(2) then
	/// AddMinutes(30). Minute 50 plus 20 gives 70, which becomes 10 with one added hour.
	/// </summary>
	internal static unsafe void AddMinutes(SgfTimeVal* time, uint AdjMin)
	{
		byte* minute = (byte*)time + 9;
		if (AdjMin > 60u)
		{
			AddHours(time, AdjMin / 60u);
			AddMinutes(time, AdjMin % 60u);
		}
		else
		{
			*minute = (byte)(*minute + (int)AdjMin);
			// When the minute field reaches 60 or more, one hour is added and the minute field
			// is reduced by 60.
			if (*minute >= 60)
			{
				*minute = (byte)(*minute - 60);
				AddHours(time, 1u);
			}
		}
	}

	/// <summary>
	/// Adds one hour when Apply is set and the date falls in daylight time, and returns whether the
	/// hour was added. Years from 2007 on use IsDaylightTimeCurrent and earlier years
	/// IsDaylightTimeLegacy; with Apply false, nothing is checked.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ApplyDaylightSaving(SgfTimeVal* time, [MarshalAs(UnmanagedType.U1)] bool Apply)
	{
		if (!Apply)
		{
			return false;
		}
		bool isDaylight;
		if (*(ushort*)((byte*)time + 4) >= 2007)
		{
			isDaylight = IsDaylightTimeCurrent(time);
		}
		else
		{
			isDaylight = IsDaylightTimeLegacy(time);
		}
		if (isDaylight)
		{
			AddHours(time, 1u);
		}
		return isDaylight;
	}

	/// <summary>
	/// Daylight time runs from the first Sunday of April to the last Sunday of October, switching
	/// at hour 2 on both days. Months 5 to 9 are always in daylight time, and months outside 4 to
	/// 10 never are.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsDaylightTimeLegacy(SgfTimeVal* time)
	{
		ushort year = *(ushort*)((byte*)time + 4);
		byte month = *((byte*)time + 6);
		byte day = *((byte*)time + 7);
		byte hour = *((byte*)time + 8);
		if (month < 4 || month > 10)
		{
			return false;
		}
		if (month > 4 && month < 10)
		{
			return true;
		}
		if (month == 4)
		{
			// Finds the day of the first Sunday in April. For 2006: (12036 + 2 - 501) % 7 + 1 = 2,
			// and 2 April 2006 was a Sunday.
			int firstSunday = (year * 6 + 2 - (int)Math.Floor(year / 4d)) % 7 + 1;
			if (day < firstSunday)
			{
				return false;
			}
			if (day > firstSunday)
			{
				return true;
			}
			return hour >= 2;
		}
		// Finds the day of the last Sunday in October. For 2006: floor(2507.5) + 1 = 2508, 2508 %
		// 7 = 2, so 31 - 2 = 29, a Sunday.
		int lastSunday = 31 - ((int)Math.Floor(year * 5d / 4d) + 1) % 7;
		if (day > lastSunday)
		{
			return false;
		}
		if (day < lastSunday)
		{
			return true;
		}
		return hour < 2;
	}

	/// <summary>
	/// Daylight time runs from the second Sunday of March to the first Sunday of November,
	/// switching at hour 2. Months 4 to 10 are always in daylight time.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsDaylightTimeCurrent(SgfTimeVal* time)
	{
		ushort year = *(ushort*)((byte*)time + 4);
		byte month = *((byte*)time + 6);
		byte day = *((byte*)time + 7);
		byte hour = *((byte*)time + 8);
		if (month < 3 || month > 11)
		{
			return false;
		}
		if (month > 3 && month < 11)
		{
			return true;
		}
		if (month == 3)
		{
			// For 2024: floor(1 + 2530) = 2531 and 2531 % 7 = 4, so the second Sunday is 14 - 4 =
			// 10 March.
			int secondSunday = 14 - (int)Math.Floor(1d + year * 5d / 4d) % 7;
			if (day < secondSunday)
			{
				return false;
			}
			if (day > secondSunday)
			{
				return true;
			}
			return hour >= 2;
		}
		// Uses the same remainder as March, so for 2024 this gives 7 - 4 = 3 November. On that
		// day, hours before 2 still count as daylight time.
		int firstSunday = 7 - (int)Math.Floor(1d + year * 5d / 4d) % 7;
		if (day < firstSunday)
		{
			return true;
		}
		if (day > firstSunday)
		{
			return false;
		}
		return hour < 2;
	}

	/// <summary>
	/// Tests the low two bits of the year, so every year divisible by 4 has 366 days: 2024 gives
	/// 366 and 2023 gives 365.
	/// </summary>
	internal static uint GetDaysInYear(ushort Year)
	{
		return ((Year & 3) != 0) ? 365u : 366u;
	}

	/// <summary>
	/// The week at offset 0 is cut to its low 10 bits and times 604800 seconds (7 * 24 * 3600),
	/// then added to the base and to the seconds at offset 4. Each pass adds 619315200 seconds
	/// (1024 weeks) until the year reaches LastKnownYear - 1, and the loop runs at least once. Byte
	/// 11 is then set to 1.
	/// </summary>
	internal static unsafe SgfTimeVal* ConvertGpsToTimeVal(SgfTimeVal* time, SgfGpsTime* GpsTime, ushort LastKnownYear)
	{
		uint seconds = 935280000u;
		seconds += (*(ushort*)GpsTime & 1023u) * 7u * 24u * 3600u + (uint)(*(int*)((byte*)GpsTime + 4));
		do
		{
			qpo(time, seconds);
			seconds += 619315200u;
		}
		while (*(ushort*)((byte*)time + 4) < LastKnownYear - 1);
		*((sbyte*)time + 11) = 1;
		return time;
	}

	/// <summary>
	/// Compares the year, month, day, hour, minute and the byte at offset 10; bytes 0 to 3 and from
	/// 11 on are ignored.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TimeValsEqual(SgfTimeVal* time, SgfTimeVal* Val)
	{
		return *(ushort*)((byte*)time + 4) == *(ushort*)((byte*)Val + 4)
			&& *((byte*)time + 6) == *((byte*)Val + 6)
			&& *((byte*)time + 7) == *((byte*)Val + 7)
			&& *((byte*)time + 8) == *((byte*)Val + 8)
			&& *((byte*)time + 9) == *((byte*)Val + 9)
			&& *((byte*)time + 10) == *((byte*)Val + 10);
	}

	internal static unsafe void IncrementTimeField(SgfTimeVal* time)
	{
		*((byte*)time + 10) = (byte)(*((byte*)time + 10) + 1);
		qpr(time);
	}

	/// <summary>
	/// Subtracts the same base as ConvertGpsToTimeVal, then splits the result into whole weeks at
	/// offset 0 and leftover seconds at offset 4. The leftover uses the full week count before the
	/// week is cut to 10 bits, so 1030 weeks and 100 seconds are stored as week 6 with 100 seconds.
	/// </summary>
	internal static unsafe void ConvertTimeValToGps(SgfTimeVal* time, SgfGpsTime* GpsTime)
	{
		uint seconds = qpt(time) - 935280000u;
		*(short*)GpsTime = (short)(seconds / 604800u);
		*(int*)((byte*)GpsTime + 4) = (int)seconds - *(ushort*)GpsTime * 604800;
		*(short*)GpsTime = (short)(*(ushort*)GpsTime & 1023);
	}

	/// <summary>
	/// Returns true when the pointer stored at offset 0 of the handle differs from pT.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsProcBufMatch(ProcBufHandle* handle, ProcBuffer* pT)
	{
		return *(int*)handle != (int)pT;
	}

	/// <summary>
	/// InterlockedCompareExchange writes New into *DstP only when it equals Old and returns the
	/// prior value. A return equal to Old means the swap took place.
	/// </summary>
	internal static unsafe uint SgfAtomicCondExc(uint* DstP, uint New, uint Old)
	{
		return (uint)InterlockedCompareExchange((int*)DstP, (int)New, (int)Old);
	}

	/// <summary>
	/// Scans Len 32-bit values in order; a Len of 0 returns false without reading SrcP.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ScanMatch(uint* SrcP, uint Len, uint Match)
	{
		for (uint index = 0u; index != Len; index++)
		{
			if (SrcP[index] == Match)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The flag is the byte at offset 8 of the command, and SetCommandFlag writes the same byte.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GetCommandFlag(CSgfCommand* pCmd)
	{
		return *((byte*)pCmd + 8) != 0;
	}

	internal static unsafe void SetCommandFlag(CSgfCommand* pCmd, [MarshalAs(UnmanagedType.U1)] bool In)
	{
		*(bool*)((byte*)pCmd + 8) = In;
	}

	/// <summary>
	/// Destroys the semaphore, then frees its memory only when bit 0 of flags is set. With that bit
	/// clear, the storage stays with the caller.
	/// </summary>
	internal static unsafe void* ReleaseSemaphoreBlock(ACE_Semaphore* semaphore, uint flags)
	{
		DestroySemaphore(semaphore);
		if ((flags & 1u) != 0u)
		{
			delete((void*)semaphore);
		}
		return semaphore;
	}

	/// <summary>
	/// The thread id is the 32-bit value at offset 40, and the name buffer from GetActorNameBuffer
	/// starts at offset 4.
	/// </summary>
	internal static unsafe uint GetActorThreadId(CSgfActor* actor)
	{
		return (uint)(*(int*)((byte*)actor + 40));
	}

	internal static unsafe sbyte* GetActorNameBuffer(CSgfActor* actor)
	{
		return (sbyte*)((byte*)actor + 4);
	}

	/// <summary>
	/// Copies at most 32 characters, then writes a zero at byte 32, so the cell always ends with a
	/// terminator even when NameP is 32 characters or longer.
	/// </summary>
	internal static unsafe CSgfActorMonitor.ThreadCell* SetThreadCellName(CSgfActorMonitor.ThreadCell* cell, sbyte* NameP)
	{
		SgfStrNCpy((sbyte*)cell, NameP, 32u);
		*((sbyte*)cell + 32) = 0;
		return cell;
	}

	/// <summary>
	/// Passes qqn the address 4 bytes before pCmd (-24 + 20).
	/// </summary>
	internal static unsafe void ExecutePingCommand(CSgfCmd_PingActor* pCmd)
	{
		qqn((CSgfCommand*)((byte*)pCmd - 24 + 20));
	}

	/// <summary>
	/// The semaphore pointer at offset 44 may be zero, and then nothing is released.
	/// </summary>
	internal static unsafe void ReleaseCommandQueue(CSgfCommandQ* queue)
	{
		if (*(int*)((byte*)queue + 44) != 0)
		{
			ReleaseSemaphore((ACE_Semaphore*)(*(int*)((byte*)queue + 44)));
		}
	}

	/// <summary>
	/// The actor and manager hooks from here to the end have empty bodies: input and timeout
	/// handlers return 0 and CanActorContinue returns true.
	/// </summary>
	internal static unsafe void OnActorStart(CSgfActor1* actor)
	{
	}

	internal static unsafe void OnActorStop(CSgfActor1* actor)
	{
	}

	internal static unsafe int HandleActorInput(CSgfActor1* actor, void* arg)
	{
		return 0;
	}

	internal static unsafe int HandleActorTimeout(CSgfActor1* actor, ACE_Time_Value* tv, void* arg)
	{
		return 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CanActorContinue(CSgfActor1* actor)
	{
		return true;
	}

	internal static unsafe void OnActorIdle(CSgfActor1* actor)
	{
	}

	internal static unsafe int HandleManagerInput(CSgfActorM* manager, void* arg)
	{
		return 0;
	}

	internal static unsafe void OnManagerThreadStart(CSgfActorM* manager, uint ThreadNum)
	{
	}

	internal static unsafe void OnManagerThreadStop(CSgfActorM* manager, uint ThreadNum)
	{
	}
}
