internal unsafe partial class Module1 {
	/// <summary>
	/// Tears down the container base embedded in the secure-base object. It is the counterpart of
	/// InitSecureBase, which sets up that same base.
	/// </summary>
	internal static void ResetSecureBase(std.amd* self) { DestroyContainerBase(&self->_Base); }
	/// <summary>
	/// No field is set up: the handle is handed back unchanged, so an initializer call can be
	/// chained with other calls.
	/// </summary>
	internal static ThreadHandle* InitThreadHandle(ThreadHandle* self) { return self; }

	/// <summary>
	/// The count argument is ignored and only the pointer goes to delete, so releasing nodes needs
	/// just the pointer AllocateNodes returned.
	/// </summary>
	internal static void FreeNode(std.ame* self, std.alv._Node* _Ptr, uint count) { delete(_Ptr); }

	/// <summary>
	/// Destroying a node's payload does nothing, so FreeNode alone is enough to release a node.
	/// </summary>
	internal static void NoOpDestroyNode(std.ame* self, std.alv._Node* _Ptr) { }
	/// <summary>
	/// Returns whatever tht gives for the iterator's embedded base. The iterator itself is not
	/// changed.
	/// </summary>
	internal static std.als* IteratorToRange(std.alo.iterator* self) { std.als* result = tht(&self->_Base); return result; }

	/// <summary>
	/// Steps the iterator in place through thz on its base and returns the same pointer, so the
	/// step can be chained with other calls.
	/// </summary>
	internal static std.alo.iterator* AdvanceIterator(std.alo.iterator* self) { thz(&self->_Base); return self; }

	internal static std.alo.const_iterator* AdvanceConstIterator3(std.alo.const_iterator* self) { thv(self); return self; }

	/// <summary>
	/// Returns the raw node the const iterator holds, with no null or end check. The caller must
	/// know the iterator is valid.
	/// </summary>
	internal static std.alv._Node* GetNodeHead(std.alo.const_iterator* self) { std.alv._Node* result = self->_Ptr; return result; }
	/// <summary>
	/// Empties the pair: Mysize and Myval2 both become 0, and self is returned for chaining.
	/// </summary>
	internal static std.alq* ZeroInitAlq(std.alq* self) { self->Mysize = 0u; self->Myval2 = 0; return self; }

	internal static std.alr* ZeroInitAlr(std.alr* self) { self->Mysize = 0u; self->Myval2 = 0; return self; }
	/// <summary>
	/// Address of the value stored inside the node. It stays valid only while the node is
	/// allocated.
	/// </summary>
	internal static std.als* GetNodeValuePtr2(std.alv._Node* _Pnode) { std.als* result = &_Pnode->_Myval; return result; }

	/// <summary>
	/// maxCount is a positive constant, so the test always holds and the method returns maxCount.
	/// The fallback of 1 is never reached, and the container argument is unused.
	/// </summary>
	internal static uint GetMaxSizeAlo(std.alo* self) { uint maxCount = 536870911u; uint result; if (0u < maxCount) { result = maxCount; } else { result = 1u; } return result; }
	/// <summary>
	/// Assignment that copies nothing: the handle carries no fields, so returning self is the whole
	/// operation.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal static ThreadHandle* CopyThreadHandle(ThreadHandle* self, ThreadHandle* other) { return self; }

	internal static void NoOpSetNodePtr(std.amf* self, std.alv._Node** _Ptr) { }

	internal static std.alo.const_iterator* AdvanceConstIteratorAlo(std.alo.const_iterator* self) { thz(self); return self; }

	/// <summary>
	/// Same constant and same always-taken branch as GetMaxSizeAlo; the handle argument is not
	/// read.
	/// </summary>
	internal static uint GetMaxSizeAlx(ThreadHandle* self) { uint maxCount = 536870911u; uint result; if (0u < maxCount) { result = maxCount; } else { result = 1u; } return result; }

	internal static std.alv._Node* AllocateNodes(std.ame* self, uint _Count) { std.alv._Node* result = tij(_Count, 0); return result; }

	/// <summary>
	/// The store happens only when the destination is non-null, so a null destination silently
	/// drops the value. _Val is read only in that case.
	/// </summary>
	internal static void AssignNodePtr(std.amf* self, std.alv._Node** _Ptr, std.alv._Node** _Val) { var target = (std.alv._Node**)(void*)_Ptr; if (target != null) { *target = *_Val; } }

	/// <summary>
	/// The allocator argument is ignored and only the embedded base is initialized. ResetSecureBase
	/// undoes this.
	/// </summary>
	internal static std.amd* InitSecureBase(std.amd* self, ThreadHandle* allocator) { InitContainerBase(&self->_Base); return self; }

	internal static void NoOpReleaseNode(std.alv._Node* _Ptr) { }

	internal static void NoOpReleaseNodePtr(std.alv._Node** _Ptr) { }

	internal static std.amf* ReturnAmf(std.amf* self, ThreadHandle* allocator) { return self; }

	internal static std.ame* ReturnAme(std.ame* self, ThreadHandle* allocator) { return self; }

	/// <summary>
	/// Same null-guarded store as AssignNodePtr, without the owning object.
	/// </summary>
	internal static void AssignNodePtrValue(std.alv._Node** _Ptr, std.alv._Node** _Val) { var target = (std.alv._Node**)(void*)_Ptr; if (target != null) { *target = *_Val; } }
	/// <summary>
	/// True only for a strict less-than of the two pointed-to values, so equal keys give false in
	/// both orders. self is not used.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool LessThanUshort(std.alj* self, ushort* _Left, ushort* _Right) { int less; if (*_Left < *_Right) { less = 1; } else { less = 0; } bool result = less != 0; return result; }
	/// <summary>
	/// Returns the PDU's TerminationCode converted to uint.
	/// </summary>
	internal static uint GetPduLength(TriPdu* self) { uint result = (uint)self->TerminationCode; return result; }

	/// <summary>
	/// Assigns other's base into self's through tiz and returns self for chaining.
	/// </summary>
	internal static std.amk.iterator* AdvanceRangeIterator(std.amk.iterator* self, std.amk.iterator* other) { tiz(&self->_Base, &other->_Base); return self; }

	/// <summary>
	/// The cell's own teardown through tje runs first. Only then does ReturnPoolObj hand the pool
	/// part back, so teardown never touches an object that is already back in the pool.
	/// </summary>
	internal static void ReleaseTimeoutCell(CTriTimeoutCell* self) { tje(self); ReturnPoolObj(&self->_SgfPoolObj); }

	internal static void NoOpReleaseTimeoutCell(CTriTimeoutCell* self) { }
	/// <summary>
	/// Copy assignment that works only on the embedded bases, through mes.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal static std.aml* CopyAml(std.aml* self, std.aml* other) { mes(&self->_Base, &other->_Base); return self; }
	[System.Runtime.CompilerServices.SpecialName]
	internal static std.amm* CopyAmm(std.amm* self, std.amm* other) { mes(&self->_Base, &other->_Base); return self; }

	/// <summary>
	/// Walks exactly 32 entries of _Lines and calls ngd with 0 on each, so the log array must hold
	/// at least 32 lines.
	/// </summary>
	internal static void ClearLogEntries(CTriPduLog* self) { for (uint index = 0u; index != 32u; index++) { ngd(&self->_Lines[index], 0); } }

	/// <summary>
	/// The wheel member is torn down with tjv before that same member is passed to ReturnPoolObj.
	/// </summary>
	internal static void ReleaseReqWheel(CTriReqWheel* self) { tjv(&self->_Wheel); ReturnPoolObj(&self->_Wheel); }

	/// <summary>
	/// Sets _CurrentPos to -1, the same value ResetRspWheel uses. It then clears all 32 log lines
	/// and resets the map through tlg.
	/// </summary>
	internal static void ResetReqWheel(CTriReqWheel* self) { self->_CurrentPos = -1; ClearLogEntries(&self->_PduLog); tlg(&self->_Map); }

	/// <summary>
	/// Besides copying the base through tkd, this also copies _First_iter, so both fields match
	/// other afterwards.
	/// </summary>
	internal static std.amo* CopyAssignAmo(std.amo* self, std.amo* other) { tkd(&self->_Base, &other->_Base); self->_First_iter = other->_First_iter; return self; }

	internal static std.amp.iterator* AdvanceAmpIterator(std.amp.iterator* self, std.amp.iterator* other) { tkd(&self->_Base, &other->_Base); return self; }
	[System.Runtime.CompilerServices.SpecialName]
	internal static std.amq* CopyAmq(std.amq* self, std.amq* other) { mes(&self->_Base, &other->_Base); return self; }
	[System.Runtime.CompilerServices.SpecialName]
	internal static std.amr* CopyAmr(std.amr* self, std.amr* other) { mes(&self->_Base, &other->_Base); return self; }

	/// <summary>
	/// capacity starts at 0, so 44 &gt; 0 always holds and the result is always 44.
	/// </summary>
	internal static uint GetDefaultCapacity44() { uint capacity = 0u; if (44u > capacity) { capacity = 44u; } return capacity; }

	/// <summary>
	/// Wheel teardown through tkr comes before the wheel is returned to the pool, in the same order
	/// as ReleaseReqWheel.
	/// </summary>
	internal static void ReleaseRspWheel(CTriRspWheel* self) { tkr(&self->_Wheel); ReturnPoolObj(&self->_Wheel); }

	/// <summary>
	/// Like ResetReqWheel, it sets _CurrentPos to -1 and clears the log. It also zeroes
	/// _NumPdusAllocated, then passes a fixed constant to tky.
	/// </summary>
	internal static void ResetRspWheel(CTriRspWheel* self) { self->_CurrentPos = -1; self->_NumPdusAllocated = 0; ClearLogEntries(&self->_PduLog); tky(self, 1091567883u); }

	internal static std.amt* CopyAssignAmt(std.amt* self, std.amt* other) { tiz(&self->_Base, &other->_Base); self->_First_iter = other->_First_iter; return self; }

	/// <summary>
	/// Same pattern as GetDefaultCapacity44: the test is always true, so the result is always 48.
	/// </summary>
	internal static uint GetDefaultCapacity48() { uint capacity = 0u; if (48u > capacity) { capacity = 48u; } return capacity; }

	/// <summary>
	/// Element count taken from Mysize and converted to uint.
	/// </summary>
	internal static uint GetAmpCount(std.amp* self) { uint result = (uint)self->Mysize; return result; }

	internal static uint GetAmkCount(std.amk* self) { uint result = (uint)self->Mysize; return result; }

	/// <summary>
	/// Returns the pair that tpd yields for the iterator's base. DereferenceAmkIteratorValue does
	/// exactly the same.
	/// </summary>
	internal static std.amu* DereferenceAmkIterator(std.amk.iterator* self) { std.amu* result = tpd(&self->_Base); return result; }

	internal static std.amk.iterator* AdvanceAmkIteratorForward(std.amk.iterator* self) { tpf(&self->_Base); return self; }
	/// <summary>
	/// Returns the opposite of toj for the two iterators.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool NotEqualAmkIterator(std.amk.const_iterator* self, std.amk.const_iterator* _Right) { int notEqual; if (!toj(self, _Right)) { notEqual = 1; } else { notEqual = 0; } bool result = notEqual != 0; return result; }

	/// <summary>
	/// Copies the timeout value and the receiver pointer into the pair. The receiver object itself
	/// is shared, not copied.
	/// </summary>
	internal static std.amu* InitPairAmu(std.amu* self, uint* _Val1, TriResponseReceiver** _Val2) { self->_Timeout = *_Val1; self->_Cell = *_Val2; return self; }
	/// <summary>
	/// Returns the opposite of ton for the two const iterators.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool NotEqualAmpIterator(std.amp.const_iterator* self, std.amp.const_iterator* _Right) { int notEqual; if (!ton(self, _Right)) { notEqual = 1; } else { notEqual = 0; } bool result = notEqual != 0; return result; }

	/// <summary>
	/// Each Release...Base method here only destroys the embedded container base; nothing else in
	/// the object is touched.
	/// </summary>
	internal static void ReleaseAmvBase(std.amv* self) { DestroyContainerBase(&self->_Base); }

	internal static void ReleaseAmwBase(std.amw* self) { DestroyContainerBase(&self->_Base); }

	internal static void ReleaseAmxBase(std.amx* self) { DestroyContainerBase(&self->_Base); }

	internal static void ReleaseAmyBase(std.amy* self) { DestroyContainerBase(&self->_Base); }

	internal static void ReleaseAmzBase(std.amz* self) { DestroyContainerBase(&self->_Base); }

	internal static void ReleaseAnaBase(std.ana* self) { DestroyContainerBase(&self->_Base); }

	internal static void ReleaseAnbBase(std.anb* self) { DestroyContainerBase(&self->_Base); }

	internal static void ReleaseAncBase(std.anc* self) { DestroyContainerBase(&self->_Base); }

	internal static LockHandle* InitLockHandle(LockHandle* self) { return self; }

	internal static sbyte* GetAmzNodeValueSbyte(std.amz._Node* _Pnode) { sbyte* result = &_Pnode->_Color; return result; }

	internal static sbyte* GetAmzNodeFlagSbyte(std.amz._Node* _Pnode) { sbyte* result = &_Pnode->_Isnil; return result; }

	/// <summary>
	/// Address of the uint value stored in the node.
	/// </summary>
	internal static uint* GetAmzNodeCountPtr(std.amz._Node* _Pnode) { uint* result = &_Pnode->_Myval; return result; }

	internal static std.amz._Node** GetAmzNodeLeftPtr(std.amz._Node* _Pnode) { std.amz._Node** result = &_Pnode->_Left; return result; }

	internal static std.amz._Node** GetAmzNodeRightPtr(std.amz._Node* _Pnode) { std.amz._Node** result = &_Pnode->_Parent; return result; }

	internal static std.amz._Node** GetAmzNodeParentPtr(std.amz._Node* _Pnode) { std.amz._Node** result = &_Pnode->_Right; return result; }

	/// <summary>
	/// Frees every real node of the subtree. Right subtrees are freed recursively and the left
	/// spine is walked in the loop, so recursion depth follows only right links. The loop stops at
	/// a node whose _Isnil is nonzero, so the nil head is never deleted. Example: root A with left
	/// child B and right child C. C is freed by the recursion, node becomes B and A is deleted. On
	/// the next pass B's nil right returns at once, B is deleted, and B's nil left ends the loop.
	/// </summary>
	internal static void FreeAmzTree(std.amp* self, std.amz._Node* _Rootnode) { std.amz._Node* node = _Rootnode; while (node->_Isnil == 0) { FreeAmzTree(self, node->_Right); node = node->_Left; delete(_Rootnode); _Rootnode = node; } }

	/// <summary>
	/// Address of the head node's _Left link.
	/// </summary>
	internal static std.amz._Node** GetAmpHeadPtr(std.amp* self) { std.amz._Node** result = &self->_Myhead->_Left; return result; }

	internal static std.amz._Node** GetAmpHeadRightPtr(std.amp* self) { std.amz._Node** result = &self->_Myhead->_Right; return result; }

	internal static std.amz._Node** GetAmpHeadLeftPtr(std.amp* self) { std.amz._Node** result = &self->_Myhead->_Parent; return result; }

	/// <summary>
	/// Identity: the pointer is returned as given.
	/// </summary>
	internal static uint* ReturnUintPtr(uint* _Val) { return _Val; }

	internal static void ReleaseAnjBase(std.anj* self) { DestroyContainerBase(&self->_Base); }

	/// <summary>
	/// The count is ignored; the single pointer goes to delete.
	/// </summary>
	internal static void FreeAnkNode(std.ank* self, std.amz._Node* _Ptr, uint count) { delete(_Ptr); }

	internal static void NoOpReleaseAnkNode(std.ank* self, std.amz._Node* _Ptr) { }

	internal static sbyte* GetAnaNodeValueSbyte(std.ana._Node* _Pnode) { sbyte* result = &_Pnode->_Color; return result; }

	internal static sbyte* GetAnaNodeFlagSbyte(std.ana._Node* _Pnode) { sbyte* result = &_Pnode->_Isnil; return result; }

	/// <summary>
	/// Address of the _Timeout member inside the node's stored pair.
	/// </summary>
	internal static uint* GetAnaNodeCountPtr(std.ana._Node* _Pnode) { uint* result = &_Pnode->_Myval._Timeout; return result; }

	internal static std.ana._Node** GetAnaNodeLeftPtr(std.ana._Node* _Pnode) { std.ana._Node** result = &_Pnode->_Left; return result; }

	internal static std.ana._Node** GetAnaNodeRightPtr(std.ana._Node* _Pnode) { std.ana._Node** result = &_Pnode->_Parent; return result; }

	internal static std.ana._Node** GetAnaNodeParentPtr(std.ana._Node* _Pnode) { std.ana._Node** result = &_Pnode->_Right; return result; }

	/// <summary>
	/// Same erase pattern as FreeAmzTree for these nodes. Each node's pair is released together
	/// with the node, with no separate payload teardown.
	/// </summary>
	internal static void FreeAnkTree(std.amk* self, std.ana._Node* _Rootnode) { std.ana._Node* node = _Rootnode; while (node->_Isnil == 0) { FreeAnkTree(self, node->_Right); node = node->_Left; delete(_Rootnode); _Rootnode = node; } }

	internal static std.ana._Node** GetAmkHeadPtr(std.amk* self) { std.ana._Node** result = &self->_Myhead->_Left; return result; }

	internal static std.ana._Node** GetAmkHeadRightPtr(std.amk* self) { std.ana._Node** result = &self->_Myhead->_Right; return result; }

	internal static std.ana._Node** GetAmkHeadLeftPtr(std.amk* self) { std.ana._Node** result = &self->_Myhead->_Parent; return result; }

	/// <summary>
	/// Address of the pair's _Timeout member.
	/// </summary>
	internal static uint* ReturnAmuUintPtr(std.amu* _Val) { uint* result = &_Val->_Timeout; return result; }

	internal static void ReleaseAnrBase(std.anr* self) { DestroyContainerBase(&self->_Base); }

	internal static EventHandle* InitEventHandle(EventHandle* self) { return self; }

	/// <summary>
	/// The count is ignored; the single pointer goes to delete.
	/// </summary>
	internal static void FreeAnsNode(std.ans* self, std.ana._Node* _Ptr, uint count) { delete(_Ptr); }

	internal static void NoOpReleaseAnsNode(std.ans* self, std.ana._Node* _Ptr) { }

	/// <summary>
	/// Identical to DereferenceAmkIterator: both return tpd of the base.
	/// </summary>
	internal static std.amu* DereferenceAmkIteratorValue(std.amk.iterator* self) { std.amu* result = tpd(&self->_Base); return result; }

	internal static std.amk.iterator* AdvanceAmkIteratorBackward(std.amk.iterator* self) { tpo(&self->_Base); return self; }

	internal static std.amk.const_iterator* AdvanceAmkConstIterator(std.amk.const_iterator* self) { tpf(self); return self; }

	internal static std.ana._Node* GetAmkConstIteratorNode(std.amk.const_iterator* self) { std.ana._Node* result = self->_Ptr; return result; }

	internal static std.amp.iterator* AdvanceAmpIteratorBackward(std.amp.iterator* self) { tpp(&self->_Base); return self; }

	internal static std.amp.const_iterator* AdvanceAmpConstIterator(std.amp.const_iterator* self) { tph(self); return self; }

	internal static std.amz._Node* GetAmpConstIteratorNode(std.amp.const_iterator* self) { std.amz._Node* result = self->_Ptr; return result; }
	/// <summary>
	/// Resets Mysize and Myval2 to 0 and returns self.
	/// </summary>
	internal static std.aml* ZeroInitAml(std.aml* self) { self->Mysize = 0u; self->Myval2 = 0; return self; }

	internal static std.amm* ZeroInitAmm(std.amm* self) { self->Mysize = 0u; self->Myval2 = 0; return self; }
	/// <summary>
	/// Assignment that copies nothing; the handle has no state.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal static LockHandle* CopyLockHandle(LockHandle* self, LockHandle* other) { return self; }

	/// <summary>
	/// Returns the same address as GetAmzNodeCountPtr.
	/// </summary>
	internal static uint* GetAmzNodeCountFromNode(std.amz._Node* _Pnode) { uint* result = &_Pnode->_Myval; return result; }

	/// <summary>
	/// Same always-taken branch as the other max-size helpers, with a larger constant.
	/// </summary>
	internal static uint GetMaxSizeAmp(std.amp* self) { uint maxCount = 1073741823u; uint result; if (0u < maxCount) { result = maxCount; } else { result = 1u; } return result; }

	internal static void NoOpSetAmzNodePtr(std.ant* self, std.amz._Node** _Ptr) { }

	/// <summary>
	/// Address of the whole timeout/receiver pair stored in the node.
	/// </summary>
	internal static std.amu* GetAmuFromNode(std.ana._Node* _Pnode) { std.amu* result = &_Pnode->_Myval; return result; }

	/// <summary>
	/// Returns its constant unconditionally; self is unused.
	/// </summary>
	internal static uint GetMaxSizeAmk(std.amk* self) { uint maxCount = 536870911u; uint result; if (0u < maxCount) { result = maxCount; } else { result = 1u; } return result; }
	[System.Runtime.CompilerServices.SpecialName]
	internal static EventHandle* CopyEventHandle(EventHandle* self, EventHandle* other) { return self; }

	internal static void NoOpSetAnaNodePtr(std.anu* self, std.ana._Node** _Ptr) { }

	internal static std.amk.const_iterator* AdvanceAmkConstIteratorForward(std.amk.const_iterator* self) { tpo(self); return self; }

	internal static std.amp.const_iterator* AdvanceAmpConstIteratorForward(std.amp.const_iterator* self) { tpp(self); return self; }
	/// <summary>
	/// Resets Mysize and Myval2 to 0 and returns self.
	/// </summary>
	internal static std.amq* ZeroInitAmq(std.amq* self) { self->Mysize = 0u; self->Myval2 = 0; return self; }

	internal static std.amr* ZeroInitAmr(std.amr* self) { self->Mysize = 0u; self->Myval2 = 0; return self; }

	internal static uint GetMaxSizeAne(LockHandle* self) { uint maxCount = 1073741823u; uint result; if (0u < maxCount) { result = maxCount; } else { result = 1u; } return result; }

	/// <summary>
	/// Passes the count to tqf with 0 as the second argument. FreeAnkNode later releases the
	/// result.
	/// </summary>
	internal static std.amz._Node* AllocateAmzNodes(std.ank* self, uint _Count) { std.amz._Node* result = tqf(_Count, 0); return result; }

	internal static uint GetMaxSizeAnl(EventHandle* self) { uint maxCount = 536870911u; uint result; if (0u < maxCount) { result = maxCount; } else { result = 1u; } return result; }

	/// <summary>
	/// Passes the count to tqh with 0 as the second argument. FreeAnsNode later releases the
	/// result.
	/// </summary>
	internal static std.ana._Node* AllocateAnaNodes(std.ans* self, uint _Count) { std.ana._Node* result = tqh(_Count, 0); return result; }

	/// <summary>
	/// Fills in the three links, copies the value, sets the color and clears _Isnil so the node
	/// counts as real. FreeAmzTree stops only at a nonzero _Isnil, so nodes built here are deleted
	/// by it.
	/// </summary>
	internal static std.amz._Node* InitAmzNode(std.amz._Node* self, std.amz._Node* _Larg, std.amz._Node* _Parg, std.amz._Node* _Rarg, uint* _Val, sbyte _Carg) { self->_Left = _Larg; self->_Parent = _Parg; self->_Right = _Rarg; self->_Myval = *_Val; self->_Color = _Carg; self->_Isnil = 0; return self; }

	/// <summary>
	/// Writes only through a non-null destination; a null destination is ignored.
	/// </summary>
	internal static void AssignAmzNodePtr(std.ant* self, std.amz._Node** _Ptr, std.amz._Node** _Val) { var target = (std.amz._Node**)(void*)_Ptr; if (target != null) { *target = *_Val; } }

	internal static void AssignAnaNodePtr(std.anu* self, std.ana._Node** _Ptr, std.ana._Node** _Val) { var target = (std.ana._Node**)(void*)_Ptr; if (target != null) { *target = *_Val; } }

	/// <summary>
	/// The allocator argument is ignored and the embedded base is initialized as in InitSecureBase.
	/// </summary>
	internal static std.anj* InitAnjBase(std.anj* self, LockHandle* allocator) { InitContainerBase(&self->_Base); return self; }

	internal static std.anr* InitAnrBase(std.anr* self, EventHandle* allocator) { InitContainerBase(&self->_Base); return self; }

	internal static void NoOpReleaseAmzNode(std.amz._Node* _Ptr) { }

	internal static void NoOpReleaseAnaNode(std.ana._Node* _Ptr) { }

	internal static void NoOpReleaseAmzNodePtr(std.amz._Node** _Ptr) { }

	internal static void NoOpReleaseAnaNodePtr(std.ana._Node** _Ptr) { }

	internal static std.ant* ReturnAntSelf(std.ant* self, LockHandle* allocator) { return self; }

	internal static std.anu* ReturnAnuSelf(std.anu* self, EventHandle* allocator) { return self; }

	internal static std.ank* ReturnAnkSelf(std.ank* self, LockHandle* allocator) { return self; }

	internal static void AssignAmzNodePtrValue(std.amz._Node** _Ptr, std.amz._Node** _Val) { var target = (std.amz._Node**)(void*)_Ptr; if (target != null) { *target = *_Val; } }

	internal static std.ans* ReturnAnsSelf(std.ans* self, EventHandle* allocator) { return self; }

	internal static void AssignAnaNodePtrValue(std.ana._Node** _Ptr, std.ana._Node** _Val) { var target = (std.ana._Node**)(void*)_Ptr; if (target != null) { *target = *_Val; } }

	/// <summary>
	/// Wraps the C runtime _time32, which returns the current time as a 32-bit seconds count. It
	/// also stores that count through _Time when _Time is non-null.
	/// </summary>
	internal static int GetCurrentTime322(int* _Time) { int result = _time32(_Time); return result; }

	/// <summary>
	/// self is not used; the seed pointer is reinterpreted as sbyte* and passed to
	/// CheckNamedResource.
	/// </summary>
	internal static void SeedTaskEntropy(CTriTask* self, void* SeedP) { CheckNamedResource((sbyte*)SeedP); }

	/// <summary>
	/// Entropy-specific teardown through tqp runs before the pool object is returned.
	/// </summary>
	internal static void ReleaseEntropy(CTriEntropy* self) { tqp(self); ReturnPoolObj(&self->_SgfPoolObj); }

	/// <summary>
	/// While _HighBitIndex is below 128, each call XORs the low 4 bits of the high-resolution timer
	/// into _Data. The word is index / 32 and the shift is index % 32, then the index moves on by
	/// 4. Example: index 36 targets word 1 at shift 4. A negative index, cast to uint, fails the
	/// test and takes the else branch. Once the index reaches 128, the task in _TaskID is handed to
	/// sym and _TaskID becomes -1, so later calls just repeat the else branch with -1.
	/// </summary>
	internal static void AddEntropyBit(CTriEntropy* self) { if ((uint)self->_HighBitIndex < 128u) { uint bits = (uint)GetHighResTime(ACE_OS.ACE_HRTimer_Op.ACE_HRTIMER_GETTIME) & 0xFu; self->_Data[(uint)self->_HighBitIndex / 32u] ^= bits << (int)((uint)self->_HighBitIndex % 32u); self->_HighBitIndex += 4; } else { sym((CSgfActor1*)_TriPP_TaskP, self->_TaskID); self->_TaskID = -1; } }

	/// <summary>
	/// The pointer value of arg is a selector. With 0, the _Data buffer goes to CheckNamedResource;
	/// with any other value, one more timer nibble is mixed in through AddEntropyBit. The return is
	/// 0 in every case.
	/// </summary>
	internal static int HandleEntropyTimeout(CTriEntropy* self, ACE_Time_Value* tv, void* arg) { uint kind = (uint)arg; if (kind == 0u) { CheckNamedResource((sbyte*)self->_Data); } else { AddEntropyBit(self); } return 0; }

	/// <summary>
	/// Bit 0 of flags decides whether the memory is deleted after the event is destroyed. self is
	/// returned either way, so with bit 0 set the caller must not dereference the result.
	/// </summary>
	internal static void* DestroyAceEvent(ACE_Event* self, uint flags) { DestroyEvent(self); if ((flags & 1u) != 0u) { delete(self); } return self; }
	/// <summary>
	/// True exactly when _Mysize is 0.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool IsEmptyAjd(std.ajd* self) { int empty; if (self->_Mysize == 0u) { empty = 1; } else { empty = 0; } bool result = empty != 0; return result; }

	/// <summary>
	/// Returns what trm yields for the embedded base.
	/// </summary>
	internal static ACE_Event** GetAceEventPtrAoa(std.ajd.aoa* self) { ACE_Event** result = trm(&self->_Base); return result; }
	[System.Runtime.CompilerServices.SpecialName]
	internal static std.aob* CopyAob(std.aob* self, std.aob* other) { mes(&self->_Base, &other->_Base); return self; }
	[System.Runtime.CompilerServices.SpecialName]
	internal static std.aoc* CopyAoc(std.aoc* self, std.aoc* other) { mes(&self->_Base, &other->_Base); return self; }

	internal static ACE_Event** GetAceEventPtrFromNode(std.ajr._Node* _Pnode) { ACE_Event** result = &_Pnode->_Myval; return result; }

	internal static std.ajr._Node* GetAjrNodeFromIterator(std.ajd.aje* self) { std.ajr._Node* result = self->_Ptr; return result; }
	/// <summary>
	/// Resets Mysize and Myval2 to 0 and returns self.
	/// </summary>
	internal static std.aob* ZeroInitAob(std.aob* self) { self->Mysize = 0u; self->Myval2 = 0; return self; }

	internal static std.aoc* ZeroInitAoc(std.aoc* self) { self->Mysize = 0u; self->Myval2 = 0; return self; }

	internal static ACE_SOCK_Stream* GetSockStream(CTriSockTcp* self) { ACE_SOCK_Stream* result = &self->_TcpSocket; return result; }

	internal static ACE_SSL_SOCK_Stream* GetSslSockStream(CTriSockSsl* self) { ACE_SSL_SOCK_Stream* result = &self->_TcpSocket; return result; }

	internal static ACE_MEM_Stream* GetMemStream(CTriSockMem* self) { ACE_MEM_Stream* result = &self->_MemStream; return result; }

	/// <summary>
	/// Transport teardown through tsi comes before the object goes back to the pool.
	/// </summary>
	internal static void ReleaseConnectorMem(CTriConnectorMem* self) { tsi(&self->_Transport); ReturnPoolObj(&self->_SgfPoolObj); }
	/// <summary>
	/// Only the error number 10035 gives true; every other value, including 0, gives false.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool TriWouldBlock(int ErrNum) { int wouldBlock; if (ErrNum == 10035) { wouldBlock = 1; } else { wouldBlock = 0; } bool result = wouldBlock != 0; return result; }

	/// <summary>
	/// SSL transport teardown through tsf comes before the object goes back to the pool.
	/// </summary>
	internal static void ReleaseConnectorSsl(CTriConnectorSsl* self) { tsf(&self->_Transport); ReturnPoolObj(&self->_SgfPoolObj); }
	/// <summary>
	/// Returns true unconditionally; no connection state is read.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool IsConnectedMem(CTriConnectorMem* self) { return true; }

	/// <summary>
	/// The cast keeps only the low 8 bits of Error.
	/// </summary>
	internal static byte GetPduFlagByte(TriPdu* self) { byte result = (byte)self->Error; return result; }

	internal static uint GetPduField36(TriPdu* self) { uint result = (uint)self->SessionId; return result; }

	internal static uint GetPduField40(TriPdu* self) { uint result = (uint)self->UserId; return result; }
	/// <summary>
	/// Any nonzero AckReq gives true.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool IsPduFlagSet(TriPdu* self) { bool result = self->AckReq != 0; return result; }

	/// <summary>
	/// Bytes and Size are byte-swapped inline: masking with 255 and 65280 splits the low and high
	/// bytes, and the shifts exchange them, so 0x1234 becomes 0x3412. The four ID fields then go
	/// through SgfByteSwap. The 16-bit swap undoes itself, so running this twice on Bytes and Size
	/// restores their original values.
	/// </summary>
	internal static void SwapEnvPaFields(TriEnv_PA* self) { ushort* bytes = &self->Bytes; ushort value = *bytes; *bytes = (ushort)((value & 255) << 8 | (value & 65280) >> 8); ushort* size = &self->Size; value = *size; *size = (ushort)((value & 255) << 8 | (value & 65280) >> 8); SgfByteSwap(&self->ClientId); SgfByteSwap(&self->ServerId); SgfByteSwap(&self->TaskId); SgfByteSwap(&self->TaskFunction); }

	/// <summary>
	/// Same inline swap of Bytes and Size as the PA variant, but only three ID fields follow; there
	/// is no TaskFunction.
	/// </summary>
	internal static void SwapEnvPFields(TriEnv_P* self) { ushort* bytes = &self->Bytes; ushort value = *bytes; *bytes = (ushort)((value & 255) << 8 | (value & 65280) >> 8); ushort* size = &self->Size; value = *size; *size = (ushort)((value & 255) << 8 | (value & 65280) >> 8); SgfByteSwap(&self->ClientId); SgfByteSwap(&self->ServerId); SgfByteSwap(&self->TaskId); }

	/// <summary>
	/// Swaps SessionId and UserId in place of the task fields.
	/// </summary>
	internal static void SwapEnvPsFields(TriEnv_PS* self) { ushort* bytes = &self->Bytes; ushort value = *bytes; *bytes = (ushort)((value & 255) << 8 | (value & 65280) >> 8); ushort* size = &self->Size; value = *size; *size = (ushort)((value & 255) << 8 | (value & 65280) >> 8); SgfByteSwap(&self->ClientId); SgfByteSwap(&self->ServerId); SgfByteSwap(&self->SessionId); SgfByteSwap(&self->UserId); }

	/// <summary>
	/// Swaps five ID fields after the two inline 16-bit swaps.
	/// </summary>
	internal static void SwapEnvPasFields(TriEnv_PAS* self) { ushort* bytes = &self->Bytes; ushort value = *bytes; *bytes = (ushort)((value & 255) << 8 | (value & 65280) >> 8); ushort* size = &self->Size; value = *size; *size = (ushort)((value & 255) << 8 | (value & 65280) >> 8); SgfByteSwap(&self->ClientId); SgfByteSwap(&self->ServerId); SgfByteSwap(&self->TaskId); SgfByteSwap(&self->UserId); SgfByteSwap(&self->SessionId); }

	/// <summary>
	/// Returns _Flags converted to uint.
	/// </summary>
	internal static uint GetTxCellField8(CTriTxCell* self) { uint result = (uint)self->_Flags; return result; }

	/// <summary>
	/// Base teardown through ttz comes before the pool object is returned.
	/// </summary>
	internal static void ReleaseSockMem(CTriSockMem* self) { ttz(&self->_Base); ReturnPoolObj(&self->_SgfPoolObj); }

	/// <summary>
	/// A result of -1 or 0 consults errno. If TriWouldBlock says the call would block, 0 is
	/// returned so the caller can retry; otherwise -1. A zero-byte receive is therefore reported as
	/// -1 unless errno shows would-block. Positive byte counts pass through unchanged.
	/// </summary>
	internal static int ReceiveTcp(CTriSockTcp* self, void* BufP, uint Len) { int received = ReceiveBytesWithFlags((ACE_SOCK_IO*)&self->_TcpSocket, BufP, Len, 0, null); if (received == -1 || received == 0) { if (TriWouldBlock(*_errno())) { return 0; } return -1; } return received; }

	internal static TriTransportType GetTransportTypeTcp(CTriSockTcp* self) { return TriTransportType.Tcp; }

	/// <summary>
	/// Same result mapping as ReceiveTcp, applied to the SSL stream receive.
	/// </summary>
	internal static int ReceiveSsl(CTriSockSsl* self, void* BufP, uint Len) { int received = ReceiveSslStream(&self->_TcpSocket, BufP, Len, 0); if (received == -1 || received == 0) { if (TriWouldBlock(*_errno())) { return 0; } return -1; } return received; }
}
