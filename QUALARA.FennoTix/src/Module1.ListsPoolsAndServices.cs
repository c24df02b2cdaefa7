partial class Module1
{
	internal static unsafe void ConstructNodePtr(TreeNodes._Node* *_Ptr, TreeNodes._Node* *_Val)
	{
		if (_Ptr != null)
		{
			*(int *)_Ptr = *(int *)_Val;
		}
	}

	/// <summary>
	/// Reads the connect state stored as a 32-bit value at offset 332 of the handler;
	/// HandleServerError and HandleClientError switch on this same slot and move it to 5 when they
	/// fail a connection.
	/// </summary>
	internal static unsafe CTriHandler.TriConnectState GetConnectState(CTriHandler* a)
	{
		CTriHandler.TriConnectState state;
		state = (CTriHandler.TriConnectState)*(int *)((byte *)a + 332);
		return state;
	}

	internal static unsafe CTriHoldQ* InitHoldQueue(CTriHoldQ* a)
	{
		// Calls swj on the queue viewed as a list and returns the same pointer, so the call can be
		// chained as a constructor.
		swj((std.ako *)a);
		return a;
	}

	internal static unsafe std.ako.akq* CopyListIterator(std.ako.akq* a, std.ako.akq* _Right)
	{
		std.ako.akq* result;
		// Copies through swd, which takes both iterators viewed as their base type, then returns
		// the target so assignments can be chained.
		swd((std.ako.akp *)a, (std.ako.akp *)_Right);
		result = a;
		return result;
	}

	internal static unsafe void DestroyHoldQueue(CTriHoldQ* a)
	{
		swo((std.ako *)a);
	}

	internal static unsafe PduHandle* DereferenceListIterator(std.ako.akq* a)
	{
		PduHandle* result;
		// sxk gives the address of the element, not a copy, so writes through the result change
		// the list itself.
		result = sxk((std.ako.akp *)a);
		return result;
	}

	internal static unsafe std.ako.akq* IncrementListIterator(std.ako.akq* a)
	{
		std.ako.akq* result;
		// Advances in place with sxl and returns the same iterator, matching prefix increment.
		sxl((std.ako.akp *)a);
		result = a;
		return result;
	}

	internal static unsafe bool ListIteratorNotEqual(std.ako.akp* a, std.ako.akp* _Right)
	{
		bool result;
		// sxu is called on both iterators first; the answer then depends only on the node pointers
		// at offset 8, the same slot GetIteratorNode reads.
		sxu(a, _Right);
		result = *(int *)((byte *)a + 8) == *(int *)((byte *)_Right + 8) ? false : true;
		return result;
	}

	internal static unsafe void DestroyContainer(std.akx* a)
	{
		DestroyContainerBase((std._Container_base_secure *)a);
	}

	internal static unsafe void DestroyContainer(std.aky* a)
	{
		DestroyContainerBase((std._Container_base_secure *)a);
	}

	internal static unsafe std.akr* AssignIteratorBase(std.akr* a, std.akr* _Right)
	{
		mes((std._Iterator_base *)a, (std._Iterator_base *)_Right);
		return a;
	}

	internal static unsafe void DestroyContainer(std.akz* a)
	{
		DestroyContainerBase((std._Container_base_secure *)a);
	}

	internal static unsafe std.aks* AssignIteratorBase(std.aks* a, std.aks* _Right)
	{
		mes((std._Iterator_base *)a, (std._Iterator_base *)_Right);
		return a;
	}

	/// <summary>
	/// List nodes keep their links as 32-bit slots: next at offset 0, previous at 4, and the stored
	/// value at 8 (see GetNodeValue). This accessor and the next one return the slot's address so
	/// callers can relink nodes in place.
	/// </summary>
	internal static unsafe std.akz._Node* *GetNodeNext(std.akz._Node* _Pnode)
	{
		std.akz._Node* *result;
		result = (std.akz._Node* *)_Pnode;
		return result;
	}

	internal static unsafe std.akz._Node* *GetNodePrev(std.akz._Node* _Pnode)
	{
		std.akz._Node* *result;
		result = (std.akz._Node* *)((byte *)_Pnode + 4);
		return result;
	}

	internal static unsafe void DestroyList(std.ako* a)
	{
		// swo runs before the head node at offset 16 is freed; the slot is then zeroed so a second
		// call deletes a null pointer instead of freeing the same node twice.
		swo(a);
		delete((void *)*(int *)((byte *)a + 16));
		*(int *)((byte *)a + 16) = 0;
	}

	internal static unsafe void DestroyContainer(std.ala* a)
	{
		DestroyContainerBase((std._Container_base_secure *)a);
	}

	/// <summary>
	/// The allocator carries no state, so construction and assignment just return the target
	/// unchanged.
	/// </summary>
	internal static unsafe SocketHandle* InitAllocator(SocketHandle* a)
	{
		SocketHandle* result;
		result = a;
		return result;
	}

	internal static unsafe SocketHandle* AssignAllocator(SocketHandle* a, SocketHandle* _Right)
	{
		SocketHandle* result;
		result = a;
		return result;
	}

	/// <summary>
	/// The count is ignored: every node is freed by a single delete, whatever count was asked for.
	/// </summary>
	internal static unsafe void DeallocateNode(std.alb* a, std.akz._Node* _Ptr, uint count)
	{
		delete((void *)_Ptr);
	}

	internal static unsafe void DestroyNode(std.alb* a, std.akz._Node* _Ptr)
	{
		sya(_Ptr);
	}

	/// <summary>
	/// Same shape as ListIteratorNotEqual, with the result not negated; both compare the node slot
	/// at offset 8 after sxu.
	/// </summary>
	internal static unsafe bool ListIteratorEqual(std.ako.akp* a, std.ako.akp* _Right)
	{
		bool result;
		sxu(a, _Right);
		result = *(int *)((byte *)a + 8) == *(int *)((byte *)_Right + 8);
		return result;
	}

	/// <summary>
	/// Zeroes both 32-bit words of the iterator base, leaving it unattached and pointing at
	/// nothing.
	/// </summary>
	internal static unsafe std.akr* InitIteratorBase(std.akr* a)
	{
		*(int *)a = 0;
		*(int *)((byte *)a + 4) = 0;
		return a;
	}

	internal static unsafe std.aks* InitIteratorBase(std.aks* a)
	{
		*(int *)a = 0;
		*(int *)((byte *)a + 4) = 0;
		return a;
	}

	internal static unsafe PduHandle* GetNodeValue(std.akz._Node* _Pnode)
	{
		PduHandle* result;
		// The payload starts at offset 8, just past the next and previous links.
		result = (PduHandle *)((byte *)_Pnode + 8);
		return result;
	}

	internal static unsafe std.akz._Node* AllocateNodes(std.alb* a, uint _Count)
	{
		std.akz._Node* result;
		// syc is called with the requested count and a zero second argument; its result is
		// returned unchecked.
		result = syc(_Count, 0);
		return result;
	}

	internal static unsafe void ConstructNodePtr(std.alc* a, std.akz._Node* *_Ptr, std.akz._Node* *_Val)
	{
		// A null destination means nothing is written; otherwise the 32-bit pointer value in _Val
		// is copied into the slot.
		if (_Ptr != null)
		{
			*(int *)_Ptr = *(int *)_Val;
		}
	}

	/// <summary>
	/// Node-pointer slots hold plain addresses, so there is nothing to tear down.
	/// </summary>
	internal static unsafe void DestroyNodePtr(std.alc* a, std.akz._Node* *_Ptr)
	{
	}

	internal static unsafe std.akz._Node* GetIteratorNode(std.ako.akp* a)
	{
		std.akz._Node* result;
		result = (std.akz._Node *)*(int *)((byte *)a + 8);
		return result;
	}

	internal static unsafe uint GetMaxSize(std.ako* a)
	{
		uint result;
		// The count is nonzero, so the ternary always yields 1073741823; the fallback of 1 is
		// taken only when the count is 0. The list itself is not read.
		uint count = 1073741823u;
		result = 0u < count ? count : 1u;
		return result;
	}

	internal static unsafe void ConstructElement(SocketHandle* a, PduHandle* _Ptr, PduHandle* _Val)
	{
		// Element construction is handed to syg with the destination slot and the source value;
		// the allocator argument is unused.
		syg(_Ptr, _Val);
	}

	internal static unsafe std.ala* InitAllocatorBase(std.ala* a, SocketHandle* _Right)
	{
		// Only the container base is set up; the allocator argument _Right is not read.
		InitContainerBase((std._Container_base_secure *)a);
		return a;
	}

	internal static unsafe uint GetMaxSize(SocketHandle* a)
	{
		uint result;
		uint count = 1073741823u;
		result = 0u < count ? count : 1u;
		return result;
	}

	internal static unsafe std.alc* InitAllocator(std.alc* a, SocketHandle* _Right)
	{
		return a;
	}

	internal static unsafe void ConstructNodePtr(std.akz._Node* *_Ptr, std.akz._Node* *_Val)
	{
		if (_Ptr != null)
		{
			*(int *)_Ptr = *(int *)_Val;
		}
	}

	internal static unsafe void DestroyNodePtr(std.akz._Node* *_Ptr)
	{
	}

	internal static unsafe std.alb* InitAllocator(std.alb* a, SocketHandle* _Right)
	{
		return a;
	}

	internal static unsafe void SetPduFlagByte(TriPdu* a, byte Info)
	{
		*(int *)((byte *)a + 16) = Info;
	}

	internal static unsafe void SetPduField36(TriPdu* a, uint Tag)
	{
		*(int *)((byte *)a + 36) = (int)Tag;
	}

	internal static unsafe void SetPduField40(TriPdu* a, uint Tag)
	{
		*(int *)((byte *)a + 40) = (int)Tag;
	}

	internal static unsafe bool IsPduByte13Set(TriPdu* a)
	{
		bool result;
		// Any nonzero byte at offset 13 counts as set, not only the value 1.
		result = *(byte *)((byte *)a + 13) != 0;
		return result;
	}

	internal static unsafe void SetPduFlags(TriPdu* a, uint s)
	{
		*(int *)((byte *)a + 28) = (int)s;
	}

	internal static unsafe uint GetPduField24(TriPdu* a)
	{
		uint result;
		// The field is stored as a signed int and reinterpreted as uint, so negative stored values
		// come back as large unsigned numbers.
		result = (uint)*(int *)((byte *)a + 24);
		return result;
	}

	internal static unsafe void SetSessionId(CTriEndpoint* a, uint SessionID)
	{
		*(int *)((byte *)a + 132) = (int)SessionID;
	}

	internal static unsafe uint GetSessionId(CTriEndpoint* a)
	{
		uint result;
		result = (uint)*(int *)((byte *)a + 132);
		return result;
	}

	internal static unsafe void ByteSwapToNetwork(TriEnv_I0* a)
	{
		// The network and host versions run the same swaps because reversing byte order is its own
		// inverse: swapping twice restores the value. Only the two words at offsets 4 and 8 are
		// converted; other bytes stay as they are.
		SgfByteSwap((uint *)((byte *)a + 4));
		SgfByteSwap((uint *)((byte *)a + 8));
	}

	internal static unsafe void ByteSwapToHost(TriEnv_I0* a)
	{
		SgfByteSwap((uint *)((byte *)a + 4));
		SgfByteSwap((uint *)((byte *)a + 8));
	}

	internal static unsafe void ByteSwapToNetwork(TriEnv_I1* a)
	{
		// Only the four 32-bit words from offset 40 through 52 are converted.
		SgfByteSwap((uint *)((byte *)a + 40));
		SgfByteSwap((uint *)((byte *)a + 44));
		SgfByteSwap((uint *)((byte *)a + 48));
		SgfByteSwap((uint *)((byte *)a + 52));
	}

	internal static unsafe void ByteSwapToHost(TriEnv_I1* a)
	{
		SgfByteSwap((uint *)((byte *)a + 40));
		SgfByteSwap((uint *)((byte *)a + 44));
		SgfByteSwap((uint *)((byte *)a + 48));
		SgfByteSwap((uint *)((byte *)a + 52));
	}

	internal static unsafe void ByteSwapToNetwork(TriEnv_A* a)
	{
		// Five consecutive 32-bit words, offsets 4 through 20, are converted.
		SgfByteSwap((uint *)((byte *)a + 4));
		SgfByteSwap((uint *)((byte *)a + 8));
		SgfByteSwap((uint *)((byte *)a + 12));
		SgfByteSwap((uint *)((byte *)a + 16));
		SgfByteSwap((uint *)((byte *)a + 20));
	}

	internal static unsafe void ByteSwapToHost(TriEnv_A* a)
	{
		SgfByteSwap((uint *)((byte *)a + 4));
		SgfByteSwap((uint *)((byte *)a + 8));
		SgfByteSwap((uint *)((byte *)a + 12));
		SgfByteSwap((uint *)((byte *)a + 16));
		SgfByteSwap((uint *)((byte *)a + 20));
	}

	internal static unsafe void ByteSwapToNetwork(TriEnv_R* a)
	{
		// Three 32-bit words at offsets 4, 8 and 12 are converted.
		SgfByteSwap((uint *)((byte *)a + 4));
		SgfByteSwap((uint *)((byte *)a + 8));
		SgfByteSwap((uint *)((byte *)a + 12));
	}

	internal static unsafe void ByteSwapToHost(TriEnv_R* a)
	{
		SgfByteSwap((uint *)((byte *)a + 4));
		SgfByteSwap((uint *)((byte *)a + 8));
		SgfByteSwap((uint *)((byte *)a + 12));
	}

	internal static unsafe void ByteSwapToNetwork(TriEnv_PA* a)
	{
		// Each 16-bit field is swapped inline by moving the low byte up and the high byte down;
		// for example 0x1234 becomes 0x3412 (0x3400 | 0x12). The 32-bit words after it go through
		// SgfByteSwap.
		ushort* first = (ushort *)((byte *)a + 2);
		*first = (ushort)((*first & 255) << 8 | (*first & 65280) >> 8);
		ushort* second = (ushort *)((byte *)a + 4);
		*second = (ushort)((*second & 255) << 8 | (*second & 65280) >> 8);
		SgfByteSwap((uint *)((byte *)a + 8));
		SgfByteSwap((uint *)((byte *)a + 12));
		SgfByteSwap((uint *)((byte *)a + 16));
		SgfByteSwap((uint *)((byte *)a + 20));
	}

	internal static unsafe void ByteSwapToNetwork(TriEnv_P* a)
	{
		ushort* first = (ushort *)((byte *)a + 2);
		*first = (ushort)((*first & 255) << 8 | (*first & 65280) >> 8);
		ushort* second = (ushort *)((byte *)a + 4);
		*second = (ushort)((*second & 255) << 8 | (*second & 65280) >> 8);
		SgfByteSwap((uint *)((byte *)a + 8));
		SgfByteSwap((uint *)((byte *)a + 12));
		SgfByteSwap((uint *)((byte *)a + 16));
	}

	internal static unsafe void ByteSwapToNetwork(TriEnv_PS* a)
	{
		// The swaps at offsets 20 and 16 are independent of each other, so their order has no
		// effect on the result.
		ushort* first = (ushort *)((byte *)a + 2);
		*first = (ushort)((*first & 255) << 8 | (*first & 65280) >> 8);
		ushort* second = (ushort *)((byte *)a + 4);
		*second = (ushort)((*second & 255) << 8 | (*second & 65280) >> 8);
		SgfByteSwap((uint *)((byte *)a + 8));
		SgfByteSwap((uint *)((byte *)a + 12));
		SgfByteSwap((uint *)((byte *)a + 20));
		SgfByteSwap((uint *)((byte *)a + 16));
	}

	internal static unsafe void ByteSwapToNetwork(TriEnv_PAS* a)
	{
		// The same 16-bit swap as above, then five 32-bit words; offsets 24 and 20 are swapped in
		// either order with the same result.
		ushort* first = (ushort *)((byte *)a + 2);
		*first = (ushort)((*first & 255) << 8 | (*first & 65280) >> 8);
		ushort* second = (ushort *)((byte *)a + 4);
		*second = (ushort)((*second & 255) << 8 | (*second & 65280) >> 8);
		SgfByteSwap((uint *)((byte *)a + 8));
		SgfByteSwap((uint *)((byte *)a + 12));
		SgfByteSwap((uint *)((byte *)a + 16));
		SgfByteSwap((uint *)((byte *)a + 24));
		SgfByteSwap((uint *)((byte *)a + 20));
	}

	internal static unsafe void ByteSwapToNetwork(TriEnv_M* a)
	{
		// Here the two 16-bit fields sit at offsets 4 and 6, not 2 and 4 as in the P-family
		// envelopes, and no 32-bit words are swapped.
		ushort* first = (ushort *)((byte *)a + 4);
		*first = (ushort)((*first & 255) << 8 | (*first & 65280) >> 8);
		ushort* second = (ushort *)((byte *)a + 6);
		*second = (ushort)((*second & 255) << 8 | (*second & 65280) >> 8);
	}

	internal static unsafe void *GetTxCellData(CTriTxCell* a)
	{
		void *result;
		// Returns the address of the data inside the cell, starting 20 bytes in; nothing is
		// copied.
		result = (byte *)a + 20;
		return result;
	}

	internal static unsafe void ReturnToPool(CTriSock* a)
	{
		// The pooled part lives 68 bytes into the socket. Teardown (tsu) runs on that part before
		// ReturnPoolObj gets the same address, so the object is cleaned up before it can be
		// reused.
		tsu((CTriSock *)((byte *)a + 68));
		ReturnPoolObj((CSgfPoolObj *)((byte *)a + 68));
	}

	internal static unsafe void ReturnToPool(CTriSockTcp* a)
	{
		// Same teardown-then-return pattern as the other ReturnToPool variants, with the pooled
		// part at offset 72.
		ttr((CTriSockTcp *)((byte *)a + 72));
		ReturnPoolObj((CSgfPoolObj *)((byte *)a + 72));
	}

	internal static unsafe void ReturnToPool(CTriSockSsl* a)
	{
		// Same pattern, with the pooled part at offset 80.
		ttv((CTriSockSsl *)((byte *)a + 80));
		ReturnPoolObj((CSgfPoolObj *)((byte *)a + 80));
	}

	internal static unsafe void ReturnToPool(CTriConnectorTcp* a)
	{
		// Same pattern, with the pooled part at offset 44.
		trz((CTriConnectorTcp *)((byte *)a + 44));
		ReturnPoolObj((CSgfPoolObj *)((byte *)a + 44));
	}

	internal static unsafe ACE_Addr* AssignAddr(ACE_Addr* a, ACE_Addr* rhs)
	{
		ACE_Addr* result;
		*(int *)((byte *)a + 4) = *(int *)((byte *)rhs + 4);
		*(int *)((byte *)a + 8) = *(int *)((byte *)rhs + 8);
		result = a;
		return result;
	}

	internal static unsafe void ReturnToPool(CTriConnector* a)
	{
		// Same pattern, with the pooled part at offset 8.
		trx((CTriConnector *)((byte *)a + 8));
		ReturnPoolObj((CSgfPoolObj *)((byte *)a + 8));
	}

	internal static unsafe void *GetTaskBuffer(CTriTask* a)
	{
		void *result;
		// The buffer is stored inside the task itself, starting 776 bytes in.
		result = (byte *)a + 776;
		return result;
	}

	internal static unsafe uint GetTaskBufferSize(CTriTask* a)
	{
		uint result;
		// The size is a fixed 65536 and does not depend on the task passed in.
		result = 65536;
		return result;
	}

	internal static unsafe uint GetSlotCount(CTriReqWheel* a)
	{
		uint result;
		// Request and response wheels keep their slot count at different offsets: 172 here, 180 in
		// the next overload.
		result = (uint)*(int *)((byte *)a + 172);
		return result;
	}

	internal static unsafe uint GetSlotCount(CTriRspWheel* a)
	{
		uint result;
		result = (uint)*(int *)((byte *)a + 180);
		return result;
	}

	internal static unsafe void ReleaseHandler(CTriHandler* a, bool Delete)
	{
		// The endpoint reference sits in a 32-bit slot at offset 40. After ReleaseEndpoint the
		// slot is zeroed, so a repeated call does not release it a second time.
		SharedHandle* endpoint = (SharedHandle *)((byte *)a + 40);
		if (*(int *)endpoint != 0)
		{
			ReleaseEndpoint((CTriEndpoint *)*(int *)endpoint);
			*(int *)endpoint = 0;
		}
		// With Delete false only the endpoint is dropped; with it true the handler also goes
		// through CloseHandler.
		if (Delete)
		{
			CloseHandler(a);
		}
	}

	internal static unsafe void RegisterHandler(CTriHandler* a)
	{
		// Offset 348 holds the registration state used by CloseHandler. Registration with rwr
		// happens only from state 0, after which the state is set to 1, so a second call does
		// nothing.
		if (*(int *)((byte *)a + 348) == 0)
		{
			rwr((CSgfActor1 *)_TriPP_TaskP, (ACE_Event_Handler *)a, 17u);
			*(int *)((byte *)a + 348) = 1;
		}
	}

	internal static unsafe void HandleServerError(CTriHandler* a, uint Result)
	{
		// The object at offset 40 is treated as a server here, while HandleClientError reads the
		// same slot as a client.
		CTriServer* server = (CTriServer *)*(int *)((byte *)a + 40);
		switch (*(int *)((byte *)a + 332))
		{
			// In connect state 3 the handler is closed without changing fields 328 or 332.
			case 3:
				CloseHandler(a);
				break;
			// In state 4 field 328 becomes 14 and the state moves to 5 before rzi is told the
			// result and the handler is closed. Every other state only sets 328 to 14 and leaves
			// the handler open.
			case 4:
				*(int *)((byte *)a + 328) = 14;
				*(int *)((byte *)a + 332) = 5;
				rzi(server, Result);
				CloseHandler(a);
				break;
			default:
				*(int *)((byte *)a + 328) = 14;
				break;
		}
	}

	internal static unsafe void HandleClientError(CTriHandler* a, uint Result)
	{
		// With no client attached at offset 40 the error is ignored entirely: no state changes and
		// no close.
		if (*(int *)((byte *)a + 40) != 0)
		{
			CTriClient* client = (CTriClient *)*(int *)((byte *)a + 40);
			switch (*(int *)((byte *)a + 332))
			{
				case 1:
				case 2:
					*(int *)((byte *)a + 328) = 14;
					*(int *)((byte *)a + 332) = 5;
					// For states 1 and 2 the field at offset 28 picks the callback: rzx when it is
					// zero, rzw otherwise. In either case the state moves to 5 before the callback
					// runs and the handler closes after it.
					if (*(int *)((byte *)a + 28) == 0)
					{
						rzx(client, Result);
					}
					else
					{
						rzw(client, Result);
					}
					CloseHandler(a);
					break;
				case 4:
					*(int *)((byte *)a + 328) = 14;
					*(int *)((byte *)a + 332) = 5;
					// State 4 reports through rzt instead; other states only set field 328 to 14.
					rzt(client, Result);
					CloseHandler(a);
					break;
				default:
					*(int *)((byte *)a + 328) = 14;
					break;
			}
		}
	}

	internal static unsafe void ShutdownHandler(CTriHandler* a)
	{
		CloseHandler(a);
	}

	internal static unsafe void CloseHandler(CTriHandler* a)
	{
		// Works through the registration state at 348. From 0, the handler was never registered,
		// so it moves straight to 3 and goes to sqh. From 1, it moves to 2 and asks syj with mask
		// 511 to remove it. States 2 and 3 fall through unchanged, so a repeated close does
		// nothing.
		switch (*(int *)((byte *)a + 348))
		{
			case 0:
				*(int *)((byte *)a + 348) = 3;
				// Offset 340 holds an id handed to sym, with -1 meaning none. Resetting it to -1
				// afterwards keeps sym from being called twice for the same id.
				if (*(int *)((byte *)a + 340) != -1)
				{
					sym((CSgfActor1 *)_TriPP_TaskP, *(int *)((byte *)a + 340));
					*(int *)((byte *)a + 340) = -1;
				}
				sqh(_TriPP_TaskP, a);
				break;
			case 1:
				// The byte at 344 is cleared before syl is called with mask 2, so that step also
				// runs at most once.
				if (*(byte *)((byte *)a + 344) == 1)
				{
					*(byte *)((byte *)a + 344) = 0;
					syl((CSgfActor1 *)_TriPP_TaskP, (ACE_Event_Handler *)a, 2u);
				}
				if (*(int *)((byte *)a + 340) != -1)
				{
					sym((CSgfActor1 *)_TriPP_TaskP, *(int *)((byte *)a + 340));
					*(int *)((byte *)a + 340) = -1;
				}
				*(int *)((byte *)a + 348) = 2;
				syj((CSgfActor1 *)_TriPP_TaskP, (ACE_Event_Handler *)a, 511u);
				break;
		}
	}

	internal static unsafe int OnHandleClose(CTriHandler* a, void *handle, uint mask)
	{
		*(int *)((byte *)a + 348) = 3;
		sqh(_TriPP_TaskP, a);
		return 0;
	}

	internal static unsafe void *GetMcHandle(CTriMcHandler* a)
	{
		void *result;
		// The IPC part starts 32 bytes into the handler, and its handle comes from GetSapHandle.
		result = GetSapHandle((ACE_IPC_SAP *)((byte *)a + 32));
		return result;
	}

	internal static unsafe void CloseMcHandler(CTriMcHandler* a)
	{
		*(byte *)((byte *)a + 81) = 1;
		SharedHandle* endpoint = (SharedHandle *)((byte *)a + 28);
		if (*(int *)endpoint != 0)
		{
			ReleaseEndpoint((CTriEndpoint *)*(int *)endpoint);
			*(int *)endpoint = 0;
		}
		// When the byte at 80 equals 1, removal goes through syj with mask 511; any other value
		// passes the handler straight to sqh.
		if (*(byte *)((byte *)a + 80) == 1)
		{
			syj((CSgfActor1 *)_TriPP_TaskP, (ACE_Event_Handler *)a, 511u);
		}
		else
		{
			sqh(_TriPP_TaskP, a);
		}
	}

	internal static unsafe CTriEndpoint* AssignSharedHandle(SharedHandle* a, CTriEndpoint* pT)
	{
		CTriEndpoint* result;
		// Assigning the pointer already held changes nothing, so its count is neither dropped nor
		// raised. Otherwise the old target is released, the new one stored, and the count at
		// offset 96 of the new endpoint incremented if it is non-null.
		if (*(int *)a != (int)pT)
		{
			if (*(int *)a != 0)
			{
				ReleaseEndpoint((CTriEndpoint *)*(int *)a);
			}
			*(int *)a = (int)pT;
			if (*(int *)a != 0)
			{
				InterlockedIncrement((int *)(*(int *)a + 96));
			}
		}
		result = (CTriEndpoint *)*(int *)a;
		return result;
	}

	internal static unsafe bool SharedHandleEquals(SharedHandle* a, CTriEndpoint* pT)
	{
		bool result;
		// The stored 32-bit value is zero-extended before being compared with the full-width
		// pointer.
		result = (nint)(nuint)(uint)*(int *)a == (nint)pT;
		return result;
	}

	internal static unsafe bool SharedHandleNotEquals(SharedHandle* a, CTriEndpoint* pT)
	{
		bool result;
		result = *(int *)a == (nint)pT ? false : true;
		return result;
	}

	internal static unsafe CTriEndpoint* GetSharedTarget(SharedHandle* a)
	{
		CTriEndpoint* result;
		result = (CTriEndpoint *)*(int *)a;
		return result;
	}

	internal static unsafe ahe* InitTxCellRef(ahe* a)
	{
		*(int *)a = 0;
		return a;
	}

	internal static unsafe CTriTxCell* GetTxCell(ahe* a)
	{
		CTriTxCell* result;
		result = (CTriTxCell *)*(int *)a;
		return result;
	}

	internal static unsafe CTriPortService* GetPortService(BufferHandle* a)
	{
		CTriPortService* result;
		result = (CTriPortService *)*(int *)a;
		return result;
	}

	internal static unsafe CTriClient* GetClient(RefCountedToken* a)
	{
		CTriClient* result;
		result = (CTriClient *)*(int *)a;
		return result;
	}

	internal static unsafe void DestroyContainer(std.ahn* a)
	{
		DestroyContainerBase((std._Container_base_secure *)a);
	}

	internal static unsafe void DestroyContainer(std.aho* a)
	{
		DestroyContainerBase((std._Container_base_secure *)a);
	}

	internal static unsafe void DestroyContainer(std.ahp* a)
	{
		DestroyContainerBase((std._Container_base_secure *)a);
	}

	internal static unsafe void DestroyList(std.ahf* a)
	{
		tce(a);
		delete((void *)*(int *)((byte *)a + 16));
		*(int *)((byte *)a + 16) = 0;
	}

	internal static unsafe void DestroyContainer(std.ahq* a)
	{
		DestroyContainerBase((std._Container_base_secure *)a);
	}

	internal static unsafe ChannelHandle* InitAllocator(ChannelHandle* a)
	{
		ChannelHandle* result;
		result = a;
		return result;
	}

	/// <summary>
	/// The new target gains a reference before the old target is released, so self-assignment is safe.
	/// </summary>
	internal static unsafe BufferHandle* AssignBufferHandle(BufferHandle* a, BufferHandle* P)
	{
		// The old value is saved first because the slot is overwritten before the old target is
		// released; P's target gains a count before old loses one.
		int old = *(int *)a;
		*(int *)a = *(int *)P;
		if (*(int *)a != 0)
		{
			AddServiceRef((CTriService *)*(int *)a);
		}
		if (old != 0)
		{
			ReleaseServiceRef((CTriService *)old);
		}
		return a;
	}

	internal static unsafe std.ahp._Node* *GetNodeNext(std.ahp._Node* _Pnode)
	{
		std.ahp._Node* *result;
		result = (std.ahp._Node* *)_Pnode;
		return result;
	}

	internal static unsafe std.ahp._Node* *GetNodePrev(std.ahp._Node* _Pnode)
	{
		std.ahp._Node* *result;
		result = (std.ahp._Node* *)((byte *)_Pnode + 4);
		return result;
	}

	internal static unsafe void DeallocateNode(std.aht* a, std.ahp._Node* _Ptr, uint count)
	{
		delete((void *)_Ptr);
	}

	internal static unsafe std.ahp._Node* AllocateNodes(std.aht* a, uint _Count)
	{
		std.ahp._Node* result;
		// tcp is called with the requested count and a zero second argument, mirroring
		// AllocateNodes for the other list type.
		result = tcp(_Count, 0);
		return result;
	}

	internal static unsafe void ConstructNodePtr(std.ahu* a, std.ahp._Node* *_Ptr, std.ahp._Node* *_Val)
	{
		if (_Ptr != null)
		{
			*(int *)_Ptr = *(int *)_Val;
		}
	}

	internal static unsafe void DestroyNodePtr(std.ahu* a, std.ahp._Node* *_Ptr)
	{
	}

	internal static unsafe void DestroyNode(std.aht* a, std.ahp._Node* _Ptr)
	{
		// tct is called on the node; unlike DeallocateNode, this path does not delete it.
		tct(_Ptr);
	}

	internal static unsafe std.ahq* InitAllocatorBase(std.ahq* a, ChannelHandle* _Right)
	{
		InitContainerBase((std._Container_base_secure *)a);
		return a;
	}

	internal static unsafe std.ahu* InitAllocator(std.ahu* a, ChannelHandle* _Right)
	{
		return a;
	}

	internal static unsafe void ConstructNodePtr(std.ahp._Node* *_Ptr, std.ahp._Node* *_Val)
	{
		if (_Ptr != null)
		{
			*(int *)_Ptr = *(int *)_Val;
		}
	}

	internal static unsafe void DestroyNodePtr(std.ahp._Node* *_Ptr)
	{
	}

	internal static unsafe std.aht* InitAllocator(std.aht* a, ChannelHandle* _Right)
	{
		return a;
	}

	internal static unsafe uint GetEntryCount(CTriSessionCache* a)
	{
		uint result;
		// Returns the 32-bit count stored at offset 24 of the cache.
		result = (uint)*(int *)((byte *)a + 24);
		return result;
	}

	internal static unsafe uint TagToU16(byte* Tag)
	{
		uint result;
		// Reads the first two bytes as one ushort in the machine's byte order; no swap is done.
		result = *(ushort *)Tag;
		return result;
	}

	internal static unsafe TriConfig* GetConfig(CTriProtocolService* a)
	{
		TriConfig* result;
		// The config pointer is held in the 32-bit slot at offset 4 of the service.
		result = (TriConfig *)*(int *)((byte *)a + 4);
		return result;
	}

	internal static unsafe void ReturnToPool(CTriProtocolService* a)
	{
		// Same teardown-then-return pattern as the other ReturnToPool variants, with the pooled
		// part at offset 48.
		tda((CTriProtocolService *)((byte *)a + 48));
		ReturnPoolObj((CSgfPoolObj *)((byte *)a + 48));
	}

	internal static unsafe void ByteSwapToHost(TriEnv_M* a)
	{
		ushort* first = (ushort *)((byte *)a + 4);
		*first = (ushort)((*first & 255) << 8 | (*first & 65280) >> 8);
		ushort* second = (ushort *)((byte *)a + 6);
		*second = (ushort)((*second & 255) << 8 | (*second & 65280) >> 8);
	}

	internal static unsafe sbyte* GetHandlerString(CTriHandler* a)
	{
		sbyte *result;
		// Points at text stored in the handler from byte 353 on; the caller gets the address, not
		// a copy.
		result = (sbyte *)((byte *)a + 353);
		return result;
	}

	internal static unsafe void SetProtocolService(CTriServer* a, CTriProtocolService* ServiceP)
	{
		*(int *)((byte *)a + 276) = (int)ServiceP;
	}

	/// <summary>
	/// Teardown runs on the pooled part at offset 172, the same part returned to the pool.
	/// </summary>
	internal static unsafe void ReturnToPool(CTriPortService* a)
	{
		tff((CTriPortService *)((byte *)a + 172));
		ReturnPoolObj((CSgfPoolObj *)((byte *)a + 172));
	}

	internal static unsafe std.alo.iterator* CopyMapIterator(std.alo.iterator* a, std.alo.iterator* _Right)
	{
		std.alo.iterator* result;
		// Copies through tes on the const view and returns the target for chaining.
		tes((std.alo.const_iterator *)a, (std.alo.const_iterator *)_Right);
		result = a;
		return result;
	}

	internal static unsafe std.alq* AssignIteratorBase(std.alq* a, std.alq* _Right)
	{
		mes((std._Iterator_base *)a, (std._Iterator_base *)_Right);
		return a;
	}

	internal static unsafe std.alr* AssignIteratorBase(std.alr* a, std.alr* _Right)
	{
		mes((std._Iterator_base *)a, (std._Iterator_base *)_Right);
		return a;
	}

	internal static unsafe void AddServiceRef(CTriService* a)
	{
		// The reference count lives at offset 4 of the service and is changed with interlocked
		// operations, so threads can share a service.
		InterlockedIncrement((int *)((byte *)a + 4));
	}

	internal static unsafe void ReleaseServiceRef(CTriService* a)
	{
		// Only the decrement that reaches zero hands the service to sqh; for example a count of 2
		// drops to 1 with no action, and the next release drops it to 0 and triggers sqh.
		if (InterlockedDecrement((int *)((byte *)a + 4)) == 0)
		{
			sqh(_TriPP_TaskP, a);
		}
	}

	internal static uint GetMaxPoolObjectSize()
	{
		// Keeps the largest of the listed sizes 44, 64, 52 and 52; tracing the comparisons gives
		// 64, which is returned.
		uint result = 0u;
		if (44u > result)
		{
			result = 44u;
		}
		if (64u > result)
		{
			result = 64u;
		}
		if (52u > result)
		{
			result = 52u;
		}
		if (52u > result)
		{
			result = 52u;
		}
		return result;
	}

	internal static unsafe uint GetContainerSize(std.ahb* a)
	{
		uint result;
		// Reads the 32-bit count at offset 24 of the container.
		result = (uint)*(int *)((byte *)a + 24);
		return result;
	}

	internal static unsafe ResourceHandle* InitResourceHandle(ResourceHandle* a)
	{
		*(int *)a = 0;
		return a;
	}

	internal static unsafe ResourceHandle* InitResourceHandle(ResourceHandle* a, CTriService* pT)
	{
		*(int *)a = (int)pT;
		if (*(int *)a != 0)
		{
			AddServiceRef((CTriService *)*(int *)a);
		}
		return a;
	}

	internal static unsafe void ReleaseResourceHandle(ResourceHandle* a)
	{
		// A null handle holds no reference, so there is nothing to release.
		if (*(int *)a != 0)
		{
			ReleaseServiceRef((CTriService *)*(int *)a);
		}
	}

	internal static unsafe BufferHandle* InitBufferHandle(BufferHandle* a, CTriPortService* pT)
	{
		*(int *)a = (int)pT;
		if (*(int *)a != 0)
		{
			AddServiceRef((CTriService *)*(int *)a);
		}
		return a;
	}

	internal static unsafe bool RefCountedHandleEquals(RefCountedHandle* a, CTriServer* pT)
	{
		bool result;
		result = (nint)(nuint)(uint)*(int *)a == (nint)pT;
		return result;
	}

	internal static unsafe CTriServer* GetServer(RefCountedHandle* a)
	{
		CTriServer* result;
		result = (CTriServer *)*(int *)a;
		return result;
	}

	internal static unsafe std.als* DereferenceMapIterator(std.alo.iterator* a)
	{
		std.als* result;
		// tht gives the address of the stored pair inside the map node, not a copy.
		result = tht((std.alo.const_iterator *)a);
		return result;
	}

	internal static unsafe std.alo.iterator* IncrementMapIterator(std.alo.iterator* a)
	{
		std.alo.iterator* result;
		thv((std.alo.const_iterator *)a);
		result = a;
		return result;
	}

	internal static unsafe bool MapIteratorNotEqual(std.alo.const_iterator* a, std.alo.const_iterator* _Right)
	{
		bool result;
		// Negates tgb, which is given both iterators in their const form.
		result = tgb(a, _Right) ? false : true;
		return result;
	}

	internal static unsafe std.als* ConstructMapPair(std.als* a, ushort* _Val1, CTriProtocolService* *_Val2)
	{
		*(ushort *)a = *_Val1;
		*(int *)((byte *)a + 4) = *(int *)_Val2;
		return a;
	}

	internal static unsafe void DestroyContainer(std.alt* a)
	{
		DestroyContainerBase((std._Container_base_secure *)a);
	}

	internal static unsafe void DestroyContainer(std.alu* a)
	{
		DestroyContainerBase((std._Container_base_secure *)a);
	}

	internal static unsafe void DestroyContainer(std.alv* a)
	{
		DestroyContainerBase((std._Container_base_secure *)a);
	}

	internal static unsafe void DestroyContainer(std.alw* a)
	{
		DestroyContainerBase((std._Container_base_secure *)a);
	}

	internal static unsafe sbyte* GetNodeColor(std.alv._Node* _Pnode)
	{
		sbyte *result;
		// Tree nodes are laid out as left 0, parent 4, right 8, the pair from 12 (key at 12, value
		// at 16), then a color byte at 20 and a nil byte at 21.
		result = (sbyte *)((byte *)_Pnode + 20);
		return result;
	}

	internal static unsafe sbyte* GetNodeIsNil(std.alv._Node* _Pnode)
	{
		sbyte *result;
		result = (sbyte *)((byte *)_Pnode + 21);
		return result;
	}

	internal static unsafe ushort* GetNodeKey(std.alv._Node* _Pnode)
	{
		ushort *result;
		result = (ushort *)((byte *)_Pnode + 12);
		return result;
	}

	internal static unsafe std.alv._Node* *GetNodeLeft(std.alv._Node* _Pnode)
	{
		std.alv._Node* *result;
		result = (std.alv._Node* *)_Pnode;
		return result;
	}

	internal static unsafe std.alv._Node* *GetNodeParent(std.alv._Node* _Pnode)
	{
		std.alv._Node* *result;
		result = (std.alv._Node* *)((byte *)_Pnode + 4);
		return result;
	}

	internal static unsafe std.alv._Node* *GetNodeRight(std.alv._Node* _Pnode)
	{
		std.alv._Node* *result;
		result = (std.alv._Node* *)((byte *)_Pnode + 8);
		return result;
	}

	internal static unsafe void EraseSubtree(std.alo* a, std.alv._Node* _Rootnode)
	{
		// The walk stops at a node whose nil byte is nonzero. It recurses only into the right
		// subtree and follows left links in the loop. For a root R with left child L, it erases
		// R's right subtree, moves to L, deletes R, and repeats from L.
		for (std.alv._Node* node = _Rootnode; *(sbyte *)((byte *)node + 21) == 0; _Rootnode = node)
		{
			EraseSubtree(a, (std.alv._Node *)*(int *)((byte *)node + 8));
			node = (std.alv._Node *)*(int *)node;
			delete((void *)_Rootnode);
		}
	}

	internal static unsafe std.alv._Node* *GetLeftmost(std.alo* a)
	{
		std.alv._Node* *result;
		// Offset 20 holds the head node, whose left, parent and right slots store the leftmost
		// node, the root and the rightmost node; this and the next two accessors return those slot
		// addresses.
		result = (std.alv._Node* *)*(int *)((byte *)a + 20);
		return result;
	}

	internal static unsafe std.alv._Node* *GetRightmost(std.alo* a)
	{
		std.alv._Node* *result;
		result = (std.alv._Node* *)(*(int *)((byte *)a + 20) + 8);
		return result;
	}

	internal static unsafe std.alv._Node* *GetRoot(std.alo* a)
	{
		std.alv._Node* *result;
		result = (std.alv._Node* *)(*(int *)((byte *)a + 20) + 4);
		return result;
	}

	internal static unsafe ushort* GetPairKey(std.als* _Val)
	{
		ushort *result;
		result = (ushort *)_Val;
		return result;
	}
}
