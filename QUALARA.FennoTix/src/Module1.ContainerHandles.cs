/*
 * Static helpers over raw pointers for several tree containers and their handles, iterators and
 * allocators. Accessors compute field addresses at fixed byte offsets. A container holds its head
 * node pointer at byte 20; an iterator holds its current node at byte 8; a node holds link
 * pointers at bytes 0, 4 and 8 and flag bytes further in. Release and initialise helpers hand a
 * handle to DestroyContainerBase or InitContainerBase, subtree destroyers walk and free nodes
 * through their links, and a few routines copy, AND or XOR raw buffers. No method keeps state, so
 * each result depends only on the caller passing memory laid out with these offsets.
 */
using System.Runtime.InteropServices;


internal partial class Module1
{
    /// <summary>
    /// Views the handle as a _Container_base_secure and passes it to DestroyContainerBase, so the
    /// cast requires that base to start at byte 0 of the handle. The other Release*Handle and
    /// Release*Buffer helpers below use the same pattern.
    /// </summary>
    internal static unsafe void ReleaseListHandle(std.ListHandle* handle)
    {
        DestroyContainerBase((std._Container_base_secure*)handle);
    }
    internal static unsafe void ReleaseVectorHandle(std.VectorHandle* handle)
    {
        DestroyContainerBase((std._Container_base_secure*)handle);
    }
    /// <summary>
    /// Copies source into target through mes, with both read as _Iterator_base, then returns target
    /// so the call can be used like an assignment expression.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.IteratorBase2* AssignIterator(std.IteratorBase2* target, std.IteratorBase2* source)
    {
        mes((std._Iterator_base*)target, (std._Iterator_base*)source);
        return target;
    }
    internal static unsafe void ReleaseDequeHandle(std.DequeHandle* handle)
    {
        DestroyContainerBase((std._Container_base_secure*)handle);
    }
    internal static unsafe void ReleaseListBuffer(std.ListBuffer* handle)
    {
        DestroyContainerBase((std._Container_base_secure*)handle);
    }
    /// <summary>
    /// Reads the node pointer stored at byte 20 of the container and returns that address itself as
    /// a link slot. The root (head + 4) and head-root (head + 8) accessors start from the same
    /// pointer, so all three need byte 20 to hold a valid node address.
    /// </summary>
    internal static unsafe std.TreeSetBase._Node** GetTreeSetHeadLink(std.TreeSetContainer* container)
    {
        std.TreeSetBase._Node** link = (std.TreeSetBase._Node**)*(byte**)((byte*)container + 20);
        return link;
    }
    internal static unsafe void ReleaseSetHandle(std.SetHandle* handle)
    {
        DestroyContainerBase((std._Container_base_secure*)handle);
    }
    /// <summary>
    /// Points at byte 21 of a map node. DestroyTreeMapSubtree stops descending at any node whose
    /// byte here is nonzero.
    /// </summary>
    internal static unsafe sbyte* GetTreeMapNodeIsNilFlag(std.TreeMapBase._Node* _Pnode)
    {
        sbyte* flag = (sbyte*)((byte*)_Pnode + 21);
        return flag;
    }
    /// <summary>
    /// The value region of a map node starts at byte 12. This returns a uint view of its first four
    /// bytes, which is the same address GetTreeMapNodeValue returns as a ValueSlot.
    /// </summary>
    internal static unsafe uint* GetTreeMapNodeValueAddress(std.TreeMapBase._Node* _Pnode)
    {
        uint* value = (uint*)((byte*)_Pnode + 12);
        return value;
    }
    /// <summary>
    /// A node's own address is the address of its byte-0 link, so writing through the result
    /// overwrites that first pointer field. DestroyTreeMapSubtree moves along this same field.
    /// </summary>
    internal static unsafe std.TreeMapBase._Node** AsTreeMapNodeLink(std.TreeMapBase._Node* _Pnode)
    {
        std.TreeMapBase._Node** link = (std.TreeMapBase._Node**)_Pnode;
        return link;
    }
    /// <summary>
    /// Byte 8 holds the link that DestroyTreeMapSubtree follows recursively.
    /// </summary>
    internal static unsafe std.TreeMapBase._Node** GetTreeMapNodeRightLink(std.TreeMapBase._Node* _Pnode)
    {
        std.TreeMapBase._Node** link = (std.TreeMapBase._Node**)((byte*)_Pnode + 8);
        return link;
    }
    /// <summary>
    /// Dereferences the head pointer at byte 20 and adds 4 bytes, giving the head node's byte-4
    /// field. For example, a head at address H yields the slot at H + 4.
    /// </summary>
    internal static unsafe std.TreeMapBase._Node** GetTreeMapRootLink(std.TreeMapContainer* container)
    {
        std.TreeMapBase._Node** link = (std.TreeMapBase._Node**)(*(byte**)((byte*)container + 20) + 4);
        return link;
    }
    /// <summary>
    /// No offset is applied: the ValueSlot address is returned unchanged, reinterpreted as a uint
    /// pointer.
    /// </summary>
    internal static unsafe uint* GetValueSlotAddress(std.ValueSlot* _Val)
    {
        uint* value = (uint*)_Val;
        return value;
    }
    internal static unsafe void ReleaseMapHandle(std.MapHandle* handle)
    {
        DestroyContainerBase((std._Container_base_secure*)handle);
    }
    /// <summary>
    /// Converts the mutable iterator to its const form and returns what pey yields for it. Both
    /// iterator kinds must therefore share one layout, with the node pointer at byte 8.
    /// </summary>
    internal static unsafe std.ValueSlot* DereferenceTreeMapIterator(std.TreeMapContainer.iterator* iterator)
    {
        std.ValueSlot* value = pey((std.TreeMapContainer.const_iterator*)iterator);
        return value;
    }
    /// <summary>
    /// Advances the iterator in place via pid and returns the same pointer, so the caller sees the
    /// new position rather than a copy of the old one.
    /// </summary>
    internal static unsafe std.TreeMapContainer.iterator* IncrementTreeMapIterator(std.TreeMapContainer.iterator* iterator)
    {
        pid((std.TreeMapContainer.const_iterator*)iterator);
        return iterator;
    }
    /// <summary>
    /// An iterator stores its current node pointer at byte 8. This reads that pointer and does not
    /// dereference the node.
    /// </summary>
    internal static unsafe std.TreeMapBase._Node* GetTreeMapConstIteratorNode(std.TreeMapContainer.const_iterator* iterator)
    {
        std.TreeMapBase._Node* node = *(std.TreeMapBase._Node**)((byte*)iterator + 8);
        return node;
    }
    internal static unsafe std.MultiSetBase._Node** AsMultiSetNodeLink(std.MultiSetBase._Node* _Pnode)
    {
        std.MultiSetBase._Node** link = (std.MultiSetBase._Node**)_Pnode;
        return link;
    }
    /// <summary>
    /// Calls pfc while the node pointer at byte 16 is still in place, then passes that pointer to
    /// delete. Finally it stores null there so the container no longer holds the released address.
    /// </summary>
    internal static unsafe void FreeMultiSetTree(std.MultiSetContainer* container)
    {
        pfc(container);
        delete(*(std.MultiSetBase._Node**)((byte*)container + 16));
        *(std.MultiSetBase._Node**)((byte*)container + 16) = null;
    }
    internal static unsafe void ReleaseStringHandle(std.StringHandle* handle)
    {
        DestroyContainerBase((std._Container_base_secure*)handle);
    }
    /// <summary>
    /// Identity helper: the allocator pointer comes back unchanged.
    /// </summary>
    internal static unsafe std.ThinHandle* ReturnAllocator(std.ThinHandle* allocator)
    {
        return allocator;
    }
    /// <summary>
    /// The source argument is not read. The call yields the target allocator pointer exactly as it
    /// was passed in.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.ThinHandle* AssignAllocator(std.ThinHandle* allocator, std.ThinHandle* source)
    {
        return allocator;
    }
    /// <summary>
    /// Passes the iterator, viewed as its const form, to pfj and returns the same pointer.
    /// </summary>
    internal static unsafe std.MultiSetContainer.MultiSetIterator* ClearMultiSetIterator(std.MultiSetContainer.MultiSetIterator* iterator)
    {
        pfj((std.MultiSetContainer.MultiSetConstIterator*)iterator);
        return iterator;
    }
    internal static unsafe std.SetTreeBase._Node** AsSetTreeNodeLink(std.SetTreeBase._Node* _Pnode)
    {
        std.SetTreeBase._Node** link = (std.SetTreeBase._Node**)_Pnode;
        return link;
    }
    /// <summary>
    /// Same order as FreeMultiSetTree: pfn runs first, then the pointer at byte 16 goes to delete
    /// and that field is set to null.
    /// </summary>
    internal static unsafe void FreeSetTree(std.SetContainer* container)
    {
        pfn(container);
        delete(*(std.SetTreeBase._Node**)((byte*)container + 16));
        *(std.SetTreeBase._Node**)((byte*)container + 16) = null;
    }
    internal static unsafe void ReleaseSetBuffer(std.SetBuffer* handle)
    {
        DestroyContainerBase((std._Container_base_secure*)handle);
    }
    internal static unsafe std.ThinBlock* ReturnSetKeyAllocator(std.ThinBlock* allocator)
    {
        return allocator;
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.ThinBlock* AssignSetKeyAllocator(std.ThinBlock* allocator, std.ThinBlock* source)
    {
        return allocator;
    }
    internal static unsafe std.SetContainer.SetIterator* ClearSetIterator(std.SetContainer.SetIterator* iterator)
    {
        pfu((std.SetContainer.SetConstIterator*)iterator);
        return iterator;
    }
    /// <summary>
    /// Same head lookup as GetTreeSetHeadLink: the pointer at byte 20 is returned itself as a link
    /// slot.
    /// </summary>
    internal static unsafe std.MapTreeBase._Node** GetMapTreeHeadLink(std.MapTreeContainer* container)
    {
        std.MapTreeBase._Node** link = (std.MapTreeBase._Node**)*(byte**)((byte*)container + 20);
        return link;
    }
    internal static unsafe void ReleaseArrayHandle(std.ArrayHandle* handle)
    {
        DestroyContainerBase((std._Container_base_secure*)handle);
    }
    internal static unsafe std.SlotMarker* ReturnValueHandle(std.SlotMarker* handle)
    {
        return handle;
    }
    /// <summary>
    /// Multimap nodes share the map node layout: links at bytes 0, 4 and 8, the value at 12, and
    /// flag bytes at 20 and 21. DestroyMultiMapSubtree tests byte 21.
    /// </summary>
    internal static unsafe sbyte* GetMultiMapNodeIsNilFlag(std.MultiMapTreeBase._Node* _Pnode)
    {
        sbyte* flag = (sbyte*)((byte*)_Pnode + 21);
        return flag;
    }
    internal static unsafe uint* GetMultiMapNodeValueAddress(std.MultiMapTreeBase._Node* _Pnode)
    {
        uint* value = (uint*)((byte*)_Pnode + 12);
        return value;
    }
    internal static unsafe std.MultiMapTreeBase._Node** AsMultiMapNodeLink(std.MultiMapTreeBase._Node* _Pnode)
    {
        std.MultiMapTreeBase._Node** link = (std.MultiMapTreeBase._Node**)_Pnode;
        return link;
    }
    internal static unsafe std.MultiMapTreeBase._Node** GetMultiMapNodeRightLink(std.MultiMapTreeBase._Node* _Pnode)
    {
        std.MultiMapTreeBase._Node** link = (std.MultiMapTreeBase._Node**)((byte*)_Pnode + 8);
        return link;
    }
    /// <summary>
    /// Head pointer from byte 20 plus 4, matching GetTreeMapRootLink.
    /// </summary>
    internal static unsafe std.MultiMapTreeBase._Node** GetMultiMapRootLink(std.MultiMapContainer* container)
    {
        std.MultiMapTreeBase._Node** link = (std.MultiMapTreeBase._Node**)(*(byte**)((byte*)container + 20) + 4);
        return link;
    }
    internal static unsafe uint* GetValueSlotAddressB(std.ValueSlot* _Val)
    {
        uint* value = (uint*)_Val;
        return value;
    }
    internal static unsafe void ReleaseHashHandle(std.HashHandle* handle)
    {
        DestroyContainerBase((std._Container_base_secure*)handle);
    }
    internal static unsafe std.SlotHolder* ReturnKeyHandle(std.SlotHolder* handle)
    {
        return handle;
    }
    /// <summary>
    /// Reads through the iterator's const view using pgz and returns the result typed as
    /// NodeValueB.
    /// </summary>
    internal static unsafe std.NodeValueB* DereferenceMapTreeIterator(std.MapTreeContainer.iterator* iterator)
    {
        std.NodeValueB* value = pgz((std.MapTreeContainer.const_iterator*)iterator);
        return value;
    }
    /// <summary>
    /// The argument is already const, so it goes straight to pha and the same pointer is returned.
    /// </summary>
    internal static unsafe std.MapTreeContainer.const_iterator* IncrementMapTreeConstIterator(std.MapTreeContainer.const_iterator* iterator)
    {
        pha(iterator);
        return iterator;
    }
    /// <summary>
    /// Dereferences the set iterator's const view via phd, and the result is typed as NodeValueA.
    /// </summary>
    internal static unsafe std.NodeValueA* DereferenceTreeSetIterator(std.TreeSetContainer.iterator* iterator)
    {
        std.NodeValueA* value = phd((std.TreeSetContainer.const_iterator*)iterator);
        return value;
    }
    internal static unsafe std.TreeSetContainer.const_iterator* IncrementTreeSetConstIterator(std.TreeSetContainer.const_iterator* iterator)
    {
        phe(iterator);
        return iterator;
    }
    /// <summary>
    /// Dereferences the multimap iterator through phg after the const cast.
    /// </summary>
    internal static unsafe std.ValueSlot* DereferenceMultiMapIterator(std.MultiMapContainer.iterator* iterator)
    {
        std.ValueSlot* value = phg((std.MultiMapContainer.const_iterator*)iterator);
        return value;
    }
    /// <summary>
    /// Advances via pji. IncrementMultiMapConstIterator uses the same call, while
    /// IncrementMultiMapConstIteratorB uses plc instead.
    /// </summary>
    internal static unsafe std.MultiMapContainer.iterator* IncrementMultiMapIterator(std.MultiMapContainer.iterator* iterator)
    {
        pji((std.MultiMapContainer.const_iterator*)iterator);
        return iterator;
    }
    internal static unsafe std.MultiMapTreeBase._Node* GetMultiMapConstIteratorNode(std.MultiMapContainer.const_iterator* iterator)
    {
        std.MultiMapTreeBase._Node* node = *(std.MultiMapTreeBase._Node**)((byte*)iterator + 8);
        return node;
    }
    /// <summary>
    /// Writes one 64-bit zero over the first 8 bytes of the pair and leaves any bytes beyond them
    /// untouched. The target must therefore have at least 8 writable bytes. The ResetPairHead* and
    /// ResetIteratorBase helpers below all work this way.
    /// </summary>
    internal static unsafe std.IteratorAdapter* ResetPairHeadA(std.IteratorAdapter* pair)
    {
        *(long*)pair = 0;
        return pair;
    }
    internal static unsafe std.PairHeadB* ResetPairHeadB(std.PairHeadB* pair)
    {
        *(long*)pair = 0;
        return pair;
    }
    internal static unsafe std.PairHeadC* ResetPairHeadC(std.PairHeadC* pair)
    {
        *(long*)pair = 0;
        return pair;
    }
    internal static unsafe std.PairHeadD* ResetPairHeadD(std.PairHeadD* pair)
    {
        *(long*)pair = 0;
        return pair;
    }
    internal static unsafe std.PairHeadE* ResetPairHeadE(std.PairHeadE* pair)
    {
        *(long*)pair = 0;
        return pair;
    }
    internal static unsafe std.PairHeadF* ResetPairHeadF(std.PairHeadF* pair)
    {
        *(long*)pair = 0;
        return pair;
    }
    internal static unsafe std.PairHeadG* ResetPairHeadG(std.PairHeadG* pair)
    {
        *(long*)pair = 0;
        return pair;
    }
    internal static unsafe std.PairHeadH* ResetPairHeadH(std.PairHeadH* pair)
    {
        *(long*)pair = 0;
        return pair;
    }
    internal static unsafe std.IteratorBase2* ResetIteratorBase(std.IteratorBase2* pair)
    {
        *(long*)pair = 0;
        return pair;
    }
    internal static unsafe std.PairHeadI* ResetPairHeadI(std.PairHeadI* pair)
    {
        *(long*)pair = 0;
        return pair;
    }
    /// <summary>
    /// Set nodes keep their flag bytes further out than map nodes: byte 33 here and byte 32 for the
    /// colour flag, against 21 and 20. DestroyTreeSetSubtree stops on byte 33.
    /// </summary>
    internal static unsafe sbyte* GetTreeSetNodeIsNilFlag(std.TreeSetBase._Node* _Pnode)
    {
        sbyte* flag = (sbyte*)((byte*)_Pnode + 33);
        return flag;
    }
    internal static unsafe uint* GetTreeSetNodeValueAddress(std.TreeSetBase._Node* _Pnode)
    {
        uint* value = (uint*)((byte*)_Pnode + 12);
        return value;
    }
    internal static unsafe std.TreeSetBase._Node** AsTreeSetNodeLink(std.TreeSetBase._Node* _Pnode)
    {
        std.TreeSetBase._Node** link = (std.TreeSetBase._Node**)_Pnode;
        return link;
    }
    /// <summary>
    /// Byte 4 of a set node, which is the same slot GetTreeSetRootLink yields when applied to the
    /// head node.
    /// </summary>
    internal static unsafe std.TreeSetBase._Node** GetTreeSetNodeLeftLink(std.TreeSetBase._Node* _Pnode)
    {
        std.TreeSetBase._Node** link = (std.TreeSetBase._Node**)((byte*)_Pnode + 4);
        return link;
    }
    internal static unsafe std.TreeSetBase._Node** GetTreeSetNodeRightLink(std.TreeSetBase._Node* _Pnode)
    {
        std.TreeSetBase._Node** link = (std.TreeSetBase._Node**)((byte*)_Pnode + 8);
        return link;
    }
    internal static unsafe std.TreeSetBase._Node** GetTreeSetRootLink(std.TreeSetContainer* container)
    {
        std.TreeSetBase._Node** link = (std.TreeSetBase._Node**)(*(byte**)((byte*)container + 20) + 4);
        return link;
    }
    /// <summary>
    /// Returns the NodeValueA address unchanged, reinterpreted as a uint pointer.
    /// </summary>
    internal static unsafe uint* GetNodeValueAddress(std.NodeValueA* _Val)
    {
        uint* value = (uint*)_Val;
        return value;
    }
    /// <summary>
    /// Passes the node address to pot. Set and map nodes are freed through pot, while the multiset,
    /// set-tree, map-tree and multimap deallocators below use delete.
    /// </summary>
    internal static unsafe void DeallocateTreeSetNode(NodeAllocatorA* allocator, std.TreeSetBase._Node* _Ptr, uint count)
    {
        pot((void*)_Ptr);
    }
    internal static unsafe void NoOpTreeSetLinkRelease(NodeLinkAllocator* allocator, std.TreeSetBase._Node** _Ptr)
    {
    }
    /// <summary>
    /// Byte 20 of a map node, the flag byte just before the byte-21 flag that stops subtree
    /// destruction.
    /// </summary>
    internal static unsafe sbyte* GetTreeMapNodeColorFlag(std.TreeMapBase._Node* _Pnode)
    {
        sbyte* flag = (sbyte*)((byte*)_Pnode + 20);
        return flag;
    }
    internal static unsafe std.TreeMapBase._Node** GetTreeMapNodeLeftLink(std.TreeMapBase._Node* _Pnode)
    {
        std.TreeMapBase._Node** link = (std.TreeMapBase._Node**)((byte*)_Pnode + 4);
        return link;
    }
    internal static unsafe std.ValueSlot* GetTreeMapNodeValue(std.TreeMapBase._Node* _Pnode)
    {
        std.ValueSlot* value = (std.ValueSlot*)((byte*)_Pnode + 12);
        return value;
    }
    /// <summary>
    /// The constant is positive, so the comparison selects it and the method returns 536870911. The
    /// fallback of 1 would apply only to a zero limit. The other *MaxSize helpers follow this
    /// pattern with their own constants.
    /// </summary>
    internal static unsafe uint GetTreeMapMaxSize(std.TreeMapContainer* container)
    {
        uint result;
        uint limit = 536870911;
        if (0 < limit)
        {
            result = limit;
        }
        else
        {
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// Returns the head pointer read from byte 20 itself, typed as a link slot whose target is the
    /// head's byte-0 field.
    /// </summary>
    internal static unsafe std.TreeMapBase._Node** GetTreeMapHeadLink(std.TreeMapContainer* container)
    {
        std.TreeMapBase._Node** link = (std.TreeMapBase._Node**)*(byte**)((byte*)container + 20);
        return link;
    }
    /// <summary>
    /// Head pointer plus 8 bytes, which is the head node's byte-8 field, the same one
    /// GetTreeMapNodeRightLink addresses on any node.
    /// </summary>
    internal static unsafe std.TreeMapBase._Node** GetTreeMapHeadRootLink(std.TreeMapContainer* container)
    {
        std.TreeMapBase._Node** link = (std.TreeMapBase._Node**)(*(byte**)((byte*)container + 20) + 8);
        return link;
    }
    /// <summary>
    /// Map node release goes through pot, matching DestroyTreeMapSubtree.
    /// </summary>
    internal static unsafe void DeallocateTreeMapNode(MapNodeAllocator* allocator, std.TreeMapBase._Node* _Ptr, uint count)
    {
        pot((void*)_Ptr);
    }
    internal static unsafe void NoOpTreeMapLinkRelease(MapLinkAllocator* allocator, std.TreeMapBase._Node** _Ptr)
    {
    }
    /// <summary>
    /// Uses pid, the same routine as IncrementTreeMapIterator. IncrementTreeMapConstIteratorB uses
    /// pkz instead.
    /// </summary>
    internal static unsafe std.TreeMapContainer.const_iterator* IncrementTreeMapConstIterator(std.TreeMapContainer.const_iterator* iterator)
    {
        pid(iterator);
        return iterator;
    }
    internal static unsafe std.MultiSetBase._Node** GetMultiSetNodeLeftLink(std.MultiSetBase._Node* _Pnode)
    {
        std.MultiSetBase._Node** link = (std.MultiSetBase._Node**)((byte*)_Pnode + 4);
        return link;
    }
    /// <summary>
    /// Multiset nodes place their value at byte 8, typed as CSdiUpdate, rather than at byte 12 as
    /// in map and set nodes.
    /// </summary>
    internal static unsafe CSdiUpdate* GetMultiSetNodeValueSlot(std.MultiSetBase._Node* _Pnode)
    {
        CSdiUpdate* value = (CSdiUpdate*)((byte*)_Pnode + 8);
        return value;
    }
    /// <summary>
    /// Multiset nodes are released with delete, unlike map nodes, which go through pot.
    /// </summary>
    internal static unsafe void DeallocateMultiSetNode(std.TreeAllocator* allocator, std.MultiSetBase._Node* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }
    /// <summary>
    /// Forwards the requested count to plj with a null second argument and returns its result typed
    /// as a multiset node.
    /// </summary>
    internal static unsafe std.MultiSetBase._Node* AllocateMultiSetNodes(std.TreeAllocator* allocator, uint _Count)
    {
        std.MultiSetBase._Node* node = plj(_Count, null);
        return node;
    }
    /// <summary>
    /// Copies the node pointer held in *_Val into *_Ptr; for example, if *_Val is N, then *_Ptr
    /// becomes N. When _Ptr is null nothing is written and _Val is not dereferenced. Otherwise _Val
    /// must point to readable memory.
    /// </summary>
    internal static unsafe void ConstructMultiSetLink(std.TreeRebinder* allocator, std.MultiSetBase._Node** _Ptr, std.MultiSetBase._Node** _Val)
    {
        std.MultiSetBase._Node** target = _Ptr;
        if (target != null)
        {
            *target = *_Val;
        }
    }
    internal static unsafe void DestroyMultiSetLink(std.TreeRebinder* allocator, std.MultiSetBase._Node** _Ptr)
    {
    }
    /// <summary>
    /// Reads the node pointer at byte 8 of a multiset const iterator.
    /// </summary>
    internal static unsafe std.MultiSetBase._Node* GetMultiSetConstIteratorNode(std.MultiSetContainer.MultiSetConstIterator* iterator)
    {
        std.MultiSetBase._Node* node = *(std.MultiSetBase._Node**)((byte*)iterator + 8);
        return node;
    }
    /// <summary>
    /// Set-tree nodes use the multiset layout: byte 4 for this link and byte 8 for the value, typed
    /// here as CSdiLogMsg.
    /// </summary>
    internal static unsafe std.SetTreeBase._Node** GetSetTreeNodeLeftLink(std.SetTreeBase._Node* _Pnode)
    {
        std.SetTreeBase._Node** link = (std.SetTreeBase._Node**)((byte*)_Pnode + 4);
        return link;
    }
    internal static unsafe CSdiLogMsg* GetSetTreeNodeValueSlot(std.SetTreeBase._Node* _Pnode)
    {
        CSdiLogMsg* value = (CSdiLogMsg*)((byte*)_Pnode + 8);
        return value;
    }
    internal static unsafe void DeallocateSetTreeNode(std.SetAllocator* allocator, std.SetTreeBase._Node* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }
    /// <summary>
    /// Allocation is forwarded to pln with the count and a null second argument.
    /// </summary>
    internal static unsafe std.SetTreeBase._Node* AllocateSetTreeNodes(std.SetAllocator* allocator, uint _Count)
    {
        std.SetTreeBase._Node* node = pln(_Count, null);
        return node;
    }
    internal static unsafe void ConstructSetTreeLink(std.SetRebinder* allocator, std.SetTreeBase._Node** _Ptr, std.SetTreeBase._Node** _Val)
    {
        std.SetTreeBase._Node** target = _Ptr;
        if (target != null)
        {
            *target = *_Val;
        }
    }
    internal static unsafe void DestroySetTreeLink(std.SetRebinder* allocator, std.SetTreeBase._Node** _Ptr)
    {
    }
    internal static unsafe std.SetTreeBase._Node* GetSetConstIteratorNode(std.SetContainer.SetConstIterator* iterator)
    {
        std.SetTreeBase._Node* node = *(std.SetTreeBase._Node**)((byte*)iterator + 8);
        return node;
    }
    /// <summary>
    /// Byte 45 is also the byte DestroyMapTreeSubtree tests as its stop condition. Byte 44 is the
    /// neighbouring flag returned by GetMapTreeNodeValueFlag.
    /// </summary>
    internal static unsafe sbyte* GetMapTreeNodeColorFlag(std.MapTreeBase._Node* _Pnode)
    {
        sbyte* flag = (sbyte*)((byte*)_Pnode + 45);
        return flag;
    }
    internal static unsafe uint* GetMapTreeNodeValueAddress(std.MapTreeBase._Node* _Pnode)
    {
        uint* value = (uint*)((byte*)_Pnode + 12);
        return value;
    }
    internal static unsafe std.MapTreeBase._Node** AsMapTreeNodeLink(std.MapTreeBase._Node* _Pnode)
    {
        std.MapTreeBase._Node** link = (std.MapTreeBase._Node**)_Pnode;
        return link;
    }
    internal static unsafe std.MapTreeBase._Node** GetMapTreeNodeLeftLink(std.MapTreeBase._Node* _Pnode)
    {
        std.MapTreeBase._Node** link = (std.MapTreeBase._Node**)((byte*)_Pnode + 4);
        return link;
    }
    internal static unsafe std.MapTreeBase._Node** GetMapTreeNodeRightLink(std.MapTreeBase._Node* _Pnode)
    {
        std.MapTreeBase._Node** link = (std.MapTreeBase._Node**)((byte*)_Pnode + 8);
        return link;
    }
    /// <summary>
    /// Root slot of a map tree: the head pointer from byte 20 plus 4 bytes.
    /// </summary>
    internal static unsafe std.MapTreeBase._Node** GetMapTreeRootLink(std.MapTreeContainer* container)
    {
        std.MapTreeBase._Node** link = (std.MapTreeBase._Node**)(*(byte**)((byte*)container + 20) + 4);
        return link;
    }
    internal static unsafe uint* GetNodeValueAddressB(std.NodeValueB* _Val)
    {
        uint* value = (uint*)_Val;
        return value;
    }
    /// <summary>
    /// The source is not read, and the target handle pointer is returned as passed.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.SlotMarker* AssignValueHandle(std.SlotMarker* handle, std.SlotMarker* source)
    {
        return handle;
    }
    /// <summary>
    /// Map-tree nodes are released with delete, the same call DestroyMapTreeSubtree uses.
    /// </summary>
    internal static unsafe void DeallocateMapTreeNode(std.MapAllocator* allocator, std.MapTreeBase._Node* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }
    internal static unsafe void NoOpMapTreeLinkRelease(std.MapRebinder* allocator, std.MapTreeBase._Node** _Ptr)
    {
    }
    internal static unsafe sbyte* GetMultiMapNodeColorFlag(std.MultiMapTreeBase._Node* _Pnode)
    {
        sbyte* flag = (sbyte*)((byte*)_Pnode + 20);
        return flag;
    }
    internal static unsafe std.MultiMapTreeBase._Node** GetMultiMapNodeLeftLink(std.MultiMapTreeBase._Node* _Pnode)
    {
        std.MultiMapTreeBase._Node** link = (std.MultiMapTreeBase._Node**)((byte*)_Pnode + 4);
        return link;
    }
    internal static unsafe std.ValueSlot* GetMultiMapNodeValue(std.MultiMapTreeBase._Node* _Pnode)
    {
        std.ValueSlot* value = (std.ValueSlot*)((byte*)_Pnode + 12);
        return value;
    }
    /// <summary>
    /// Returns 536870911 by the same positive-constant selection as GetTreeMapMaxSize.
    /// </summary>
    internal static unsafe uint GetMultiMapMaxSize(std.MultiMapContainer* container)
    {
        uint result;
        uint limit = 536870911;
        if (0 < limit)
        {
            result = limit;
        }
        else
        {
            result = 1;
        }
        return result;
    }
    internal static unsafe std.MultiMapTreeBase._Node** GetMultiMapHeadLink(std.MultiMapContainer* container)
    {
        std.MultiMapTreeBase._Node** link = (std.MultiMapTreeBase._Node**)*(byte**)((byte*)container + 20);
        return link;
    }
    internal static unsafe std.MultiMapTreeBase._Node** GetMultiMapHeadRootLink(std.MultiMapContainer* container)
    {
        std.MultiMapTreeBase._Node** link = (std.MultiMapTreeBase._Node**)(*(byte**)((byte*)container + 20) + 8);
        return link;
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.SlotHolder* AssignKeyHandle(std.SlotHolder* handle, std.SlotHolder* source)
    {
        return handle;
    }
    internal static unsafe void DeallocateMultiMapNode(std.MultiMapAllocator* allocator, std.MultiMapTreeBase._Node* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }
    internal static unsafe void NoOpMultiMapLinkRelease(std.MultiMapRebinder* allocator, std.MultiMapTreeBase._Node** _Ptr)
    {
    }
    /// <summary>
    /// Advances via pkt on the const view. IncrementMapTreeConstIteratorB also uses pkt, while
    /// IncrementMapTreeConstIterator uses pha.
    /// </summary>
    internal static unsafe std.MapTreeContainer.iterator* IncrementMapTreeIterator(std.MapTreeContainer.iterator* iterator)
    {
        pkt((std.MapTreeContainer.const_iterator*)iterator);
        return iterator;
    }
    internal static unsafe std.MapTreeBase._Node* GetMapTreeConstIteratorNode(std.MapTreeContainer.const_iterator* iterator)
    {
        std.MapTreeBase._Node* node = *(std.MapTreeBase._Node**)((byte*)iterator + 8);
        return node;
    }
    /// <summary>
    /// Advances a set iterator via pku. IncrementTreeSetConstIterator uses phe instead.
    /// </summary>
    internal static unsafe std.TreeSetContainer.iterator* IncrementTreeSetIterator(std.TreeSetContainer.iterator* iterator)
    {
        pku((std.TreeSetContainer.const_iterator*)iterator);
        return iterator;
    }
    internal static unsafe std.TreeSetBase._Node* GetTreeSetConstIteratorNode(std.TreeSetContainer.const_iterator* iterator)
    {
        std.TreeSetBase._Node* node = *(std.TreeSetBase._Node**)((byte*)iterator + 8);
        return node;
    }
    internal static unsafe std.MultiMapContainer.const_iterator* IncrementMultiMapConstIterator(std.MultiMapContainer.const_iterator* iterator)
    {
        pji(iterator);
        return iterator;
    }
    internal static unsafe sbyte* GetTreeSetNodeColorFlag(std.TreeSetBase._Node* _Pnode)
    {
        sbyte* flag = (sbyte*)((byte*)_Pnode + 32);
        return flag;
    }
    /// <summary>
    /// Set node value at byte 12, the same offset GetTreeSetNodeValueAddress uses.
    /// </summary>
    internal static unsafe std.NodeValueA* GetTreeSetNodeValueSlot(std.TreeSetBase._Node* _Pnode)
    {
        std.NodeValueA* value = (std.NodeValueA*)((byte*)_Pnode + 12);
        return value;
    }
    /// <summary>
    /// The constant 214748364 is positive, so it is returned and the fallback of 1 is not taken.
    /// </summary>
    internal static unsafe uint GetTreeSetMaxSize(std.TreeSetContainer* container)
    {
        uint result;
        uint limit = 214748364;
        if (0 < limit)
        {
            result = limit;
        }
        else
        {
            result = 1;
        }
        return result;
    }
    internal static unsafe std.TreeSetBase._Node** GetTreeSetHeadRootLink(std.TreeSetContainer* container)
    {
        std.TreeSetBase._Node** link = (std.TreeSetBase._Node**)(*(byte**)((byte*)container + 20) + 8);
        return link;
    }
    internal static unsafe uint GetSizeLimitMax(PackedValue* allocator)
    {
        uint result;
        uint limit = 536870911;
        if (0 < limit)
        {
            result = limit;
        }
        else
        {
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// Returns 178956970 by the same selection.
    /// </summary>
    internal static unsafe uint GetMultiSetMaxSize(std.MultiSetContainer* container)
    {
        uint result;
        uint limit = 178956970;
        if (0 < limit)
        {
            result = limit;
        }
        else
        {
            result = 1;
        }
        return result;
    }
    internal static unsafe void NoOpMultiSetNodeRelease(std.TreeAllocator* allocator, std.MultiSetBase._Node* _Ptr)
    {
    }
    /// <summary>
    /// Returns 357913941 by the same selection.
    /// </summary>
    internal static unsafe uint GetSetMaxSize(std.SetContainer* container)
    {
        uint result;
        uint limit = 357913941;
        if (0 < limit)
        {
            result = limit;
        }
        else
        {
            result = 1;
        }
        return result;
    }
    internal static unsafe void NoOpSetNodeRelease(std.SetAllocator* allocator, std.SetTreeBase._Node* _Ptr)
    {
    }
    internal static unsafe sbyte* GetMapTreeNodeValueFlag(std.MapTreeBase._Node* _Pnode)
    {
        sbyte* flag = (sbyte*)((byte*)_Pnode + 44);
        return flag;
    }
    internal static unsafe std.NodeValueB* GetMapTreeNodeValueSlot(std.MapTreeBase._Node* _Pnode)
    {
        std.NodeValueB* value = (std.NodeValueB*)((byte*)_Pnode + 12);
        return value;
    }
    /// <summary>
    /// Returns 134217727 by the same selection.
    /// </summary>
    internal static unsafe uint GetMapTreeMaxSize(std.MapTreeContainer* container)
    {
        uint result;
        uint limit = 134217727;
        if (0 < limit)
        {
            result = limit;
        }
        else
        {
            result = 1;
        }
        return result;
    }
    internal static unsafe std.MapTreeBase._Node** GetMapTreeHeadRootLink(std.MapTreeContainer* container)
    {
        std.MapTreeBase._Node** link = (std.MapTreeBase._Node**)(*(byte**)((byte*)container + 20) + 8);
        return link;
    }
    internal static unsafe uint GetKeyMaxSize(std.SlotHolder* allocator)
    {
        uint result;
        uint limit = 536870911;
        if (0 < limit)
        {
            result = limit;
        }
        else
        {
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// Forwards the count to pmd with a null second argument and returns its result as a multimap
    /// node.
    /// </summary>
    internal static unsafe std.MultiMapTreeBase._Node* AllocateMultiMapNodes(std.MultiMapAllocator* allocator, uint _Count)
    {
        std.MultiMapTreeBase._Node* node = pmd(_Count, null);
        return node;
    }
    internal static unsafe std.MapTreeContainer.const_iterator* IncrementMapTreeConstIteratorB(std.MapTreeContainer.const_iterator* iterator)
    {
        pkt(iterator);
        return iterator;
    }
    internal static unsafe std.TreeSetContainer.const_iterator* IncrementTreeSetConstIteratorB(std.TreeSetContainer.const_iterator* iterator)
    {
        pku(iterator);
        return iterator;
    }
    /// <summary>
    /// Negates ozp, so the result is true exactly when ozp reports false for the two iterators. The
    /// return is marshalled as a one-byte value.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsMultiMapConstIteratorNotEqual(std.MultiMapContainer.const_iterator* iterator, std.MultiMapContainer.const_iterator* _Right)
    {
        bool result = !ozp(iterator, _Right);
        return result;
    }
    /// <summary>
    /// Frees a subtree with recursion on the byte-8 link and a loop on the byte-0 link, stopping at
    /// a node whose byte 33 is nonzero. Trace: root R has byte-8 child S and byte-0 child N, where
    /// N and S's links reach flagged nodes. The loop recurses into S, which frees S and returns,
    /// then reads R's byte-0 link N before freeing R, then stops at N. The link must be read before
    /// pot, because a released node's fields are no longer readable. Flagged nodes are never freed
    /// here.
    /// </summary>
    internal static unsafe void DestroyTreeSetSubtree(std.TreeSetContainer* container, std.TreeSetBase._Node* _Rootnode)
    {
        std.TreeSetBase._Node* _Pnode = _Rootnode;
        while (*(sbyte*)((byte*)_Pnode + 33) == 0)
        {
            DestroyTreeSetSubtree(container, *(std.TreeSetBase._Node**)((byte*)_Pnode + 8));
            _Pnode = *(std.TreeSetBase._Node**)_Pnode;
            pot((void*)_Rootnode);
            _Rootnode = _Pnode;
        }
    }
    internal static unsafe uint GetAllocatorMaxSize(LinkedEntry* allocator)
    {
        uint result;
        uint limit = 214748364;
        if (0 < limit)
        {
            result = limit;
        }
        else
        {
            result = 1;
        }
        return result;
    }
    internal static unsafe void NoOpTreeSetNodeRelease(NodeAllocatorA* allocator, std.TreeSetBase._Node* _Ptr)
    {
    }
    internal static unsafe void ConstructTreeSetLink(NodeLinkAllocator* allocator, std.TreeSetBase._Node** _Ptr, std.TreeSetBase._Node** _Val)
    {
        std.TreeSetBase._Node** target = _Ptr;
        if (target != null)
        {
            *target = *_Val;
        }
    }
    /// <summary>
    /// Same walk as DestroyTreeSetSubtree, but the stop flag is byte 21 and nodes go to pot.
    /// </summary>
    internal static unsafe void DestroyTreeMapSubtree(std.TreeMapContainer* container, std.TreeMapBase._Node* _Rootnode)
    {
        std.TreeMapBase._Node* _Pnode = _Rootnode;
        while (*(sbyte*)((byte*)_Pnode + 21) == 0)
        {
            DestroyTreeMapSubtree(container, *(std.TreeMapBase._Node**)((byte*)_Pnode + 8));
            _Pnode = *(std.TreeMapBase._Node**)_Pnode;
            pot((void*)_Rootnode);
            _Rootnode = _Pnode;
        }
    }
    internal static unsafe void NoOpTreeMapNodeRelease(MapNodeAllocator* allocator, std.TreeMapBase._Node* _Ptr)
    {
    }
    internal static unsafe void ConstructTreeMapLink(MapLinkAllocator* allocator, std.TreeMapBase._Node** _Ptr, std.TreeMapBase._Node** _Val)
    {
        std.TreeMapBase._Node** target = _Ptr;
        if (target != null)
        {
            *target = *_Val;
        }
    }
    internal static unsafe std.TreeMapContainer.const_iterator* IncrementTreeMapConstIteratorB(std.TreeMapContainer.const_iterator* iterator)
    {
        pkz(iterator);
        return iterator;
    }
    /// <summary>
    /// Runs InitContainerBase on the handle's base view, the counterpart of ReleaseStringHandle
    /// handing the same view to DestroyContainerBase.
    /// </summary>
    internal static unsafe std.StringHandle* InitializeStringHandle(std.StringHandle* handle, std.ThinHandle* allocator)
    {
        InitContainerBase((std._Container_base_secure*)handle);
        return handle;
    }
    internal static unsafe uint GetAllocatorMaxSizeB(std.ThinHandle* allocator)
    {
        uint result;
        uint limit = 178956970;
        if (0 < limit)
        {
            result = limit;
        }
        else
        {
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// Initialises through InitContainerBase. ReleaseSetBuffer later passes the same base view to
    /// DestroyContainerBase.
    /// </summary>
    internal static unsafe std.SetBuffer* InitializeSetBuffer(std.SetBuffer* handle, std.ThinBlock* allocator)
    {
        InitContainerBase((std._Container_base_secure*)handle);
        return handle;
    }
    internal static unsafe uint GetSetKeyMaxSize(std.ThinBlock* allocator)
    {
        uint result;
        uint limit = 357913941;
        if (0 < limit)
        {
            result = limit;
        }
        else
        {
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// Same recursive-then-iterative walk, with byte 45 as the stop flag and delete as the release
    /// call. Each node's byte-0 link is read before that node is deleted.
    /// </summary>
    internal static unsafe void DestroyMapTreeSubtree(std.MapTreeContainer* container, std.MapTreeBase._Node* _Rootnode)
    {
        std.MapTreeBase._Node* _Pnode = _Rootnode;
        while (*(sbyte*)((byte*)_Pnode + 45) == 0)
        {
            DestroyMapTreeSubtree(container, *(std.MapTreeBase._Node**)((byte*)_Pnode + 8));
            _Pnode = *(std.MapTreeBase._Node**)_Pnode;
            delete((void*)_Rootnode);
            _Rootnode = _Pnode;
        }
    }
    internal static unsafe uint GetValueMaxSize(std.SlotMarker* allocator)
    {
        uint result;
        uint limit = 134217727;
        if (0 < limit)
        {
            result = limit;
        }
        else
        {
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// Forwards the count to pmh with a null second argument.
    /// </summary>
    internal static unsafe std.MapTreeBase._Node* AllocateMapTreeNodes(std.MapAllocator* allocator, uint _Count)
    {
        std.MapTreeBase._Node* node = pmh(_Count, null);
        return node;
    }
    internal static unsafe void NoOpMapTreeNodeRelease(std.MapAllocator* allocator, std.MapTreeBase._Node* _Ptr)
    {
    }
    internal static unsafe void ConstructMapTreeLink(std.MapRebinder* allocator, std.MapTreeBase._Node** _Ptr, std.MapTreeBase._Node** _Val)
    {
        std.MapTreeBase._Node** target = _Ptr;
        if (target != null)
        {
            *target = *_Val;
        }
    }
    /// <summary>
    /// Multimap variant of the walk: it stops on byte 21 and releases with delete.
    /// </summary>
    internal static unsafe void DestroyMultiMapSubtree(std.MultiMapContainer* container, std.MultiMapTreeBase._Node* _Rootnode)
    {
        std.MultiMapTreeBase._Node* _Pnode = _Rootnode;
        while (*(sbyte*)((byte*)_Pnode + 21) == 0)
        {
            DestroyMultiMapSubtree(container, *(std.MultiMapTreeBase._Node**)((byte*)_Pnode + 8));
            _Pnode = *(std.MultiMapTreeBase._Node**)_Pnode;
            delete((void*)_Rootnode);
            _Rootnode = _Pnode;
        }
    }
    internal static unsafe void NoOpMultiMapNodeRelease(std.MultiMapAllocator* allocator, std.MultiMapTreeBase._Node* _Ptr)
    {
    }
    internal static unsafe void ConstructMultiMapLink(std.MultiMapRebinder* allocator, std.MultiMapTreeBase._Node** _Ptr, std.MultiMapTreeBase._Node** _Val)
    {
        std.MultiMapTreeBase._Node** target = _Ptr;
        if (target != null)
        {
            *target = *_Val;
        }
    }
    /// <summary>
    /// Advances via plc, which differs from the pji used by IncrementMultiMapConstIterator.
    /// </summary>
    internal static unsafe std.MultiMapContainer.const_iterator* IncrementMultiMapConstIteratorB(std.MultiMapContainer.const_iterator* iterator)
    {
        plc(iterator);
        return iterator;
    }
    /// <summary>
    /// Initialises the array handle's container base. ReleaseArrayHandle undoes it through
    /// DestroyContainerBase.
    /// </summary>
    internal static unsafe std.ArrayHandle* InitializeArrayHandle(std.ArrayHandle* handle, std.SlotMarker* allocator)
    {
        InitContainerBase((std._Container_base_secure*)handle);
        return handle;
    }
    /// <summary>
    /// Initialises the hash handle's base. ReleaseHashHandle is its release counterpart.
    /// </summary>
    internal static unsafe std.HashHandle* InitializeHashHandle(std.HashHandle* handle, std.SlotHolder* allocator)
    {
        InitContainerBase((std._Container_base_secure*)handle);
        return handle;
    }
    internal static unsafe std.TreeRebinder* ReturnTreeRebinder(std.TreeRebinder* rebinder, std.ThinHandle* allocator)
    {
        return rebinder;
    }
    /// <summary>
    /// Same copy as ConstructMultiSetLink without an allocator argument. A null _Ptr means no write
    /// and no read of _Val.
    /// </summary>
    internal static unsafe void AssignMultiSetLink(std.MultiSetBase._Node** _Ptr, std.MultiSetBase._Node** _Val)
    {
        std.MultiSetBase._Node** target = _Ptr;
        if (target != null)
        {
            *target = *_Val;
        }
    }
    internal static unsafe void ResetMultiSetLink(std.MultiSetBase._Node** _Ptr)
    {
    }
    internal static unsafe std.SetRebinder* ReturnSetRebinder(std.SetRebinder* rebinder, std.ThinBlock* allocator)
    {
        return rebinder;
    }
    /// <summary>
    /// Copies *_Val into *_Ptr only when _Ptr is not null.
    /// </summary>
    internal static unsafe void AssignSetTreeLink(std.SetTreeBase._Node** _Ptr, std.SetTreeBase._Node** _Val)
    {
        std.SetTreeBase._Node** target = _Ptr;
        if (target != null)
        {
            *target = *_Val;
        }
    }
    internal static unsafe void ResetSetTreeLink(std.SetTreeBase._Node** _Ptr)
    {
    }
    internal static unsafe void ResetMapTreeLink(std.MapTreeBase._Node** _Ptr)
    {
    }
    internal static unsafe void ResetMultiMapLink(std.MultiMapTreeBase._Node** _Ptr)
    {
    }
    /// <summary>
    /// Exchanges two bytes, for example 3 and 7 become 7 and 3. When both pointers address the same
    /// byte the swap is skipped and the value stays as it was.
    /// </summary>
    internal static unsafe void SwapBytes(sbyte* _Left, sbyte* _Right)
    {
        if (_Left != _Right)
        {
            sbyte saved = *_Left;
            *_Left = *_Right;
            *_Right = saved;
        }
    }
    internal static unsafe std.TreeAllocator* ReturnTreeAllocator(std.TreeAllocator* allocator, std.ThinHandle* source)
    {
        return allocator;
    }
    internal static unsafe void NoOpMultiSetNodeReleaseB(std.MultiSetBase._Node* _Ptr)
    {
    }
    internal static unsafe std.SetAllocator* ReturnSetAllocator(std.SetAllocator* allocator, std.ThinBlock* source)
    {
        return allocator;
    }
    internal static unsafe void NoOpSetNodeReleaseB(std.SetTreeBase._Node* _Ptr)
    {
    }
    internal static unsafe std.MapRebinder* ReturnMapRebinder(std.MapRebinder* rebinder, std.SlotMarker* allocator)
    {
        return rebinder;
    }
    internal static unsafe std.MultiMapRebinder* ReturnMultiMapRebinder(std.MultiMapRebinder* rebinder, std.SlotHolder* allocator)
    {
        return rebinder;
    }
    internal static unsafe std.MapAllocator* ReturnMapAllocator(std.MapAllocator* allocator, std.SlotMarker* source)
    {
        return allocator;
    }
    internal static unsafe void NoOpMapNodeRelease(std.MapTreeBase._Node* _Ptr)
    {
    }
    /// <summary>
    /// Copies the map-tree link from *_Val into *_Ptr when _Ptr is not null.
    /// </summary>
    internal static unsafe void AssignMapTreeLink(std.MapTreeBase._Node** _Ptr, std.MapTreeBase._Node** _Val)
    {
        std.MapTreeBase._Node** target = _Ptr;
        if (target != null)
        {
            *target = *_Val;
        }
    }
    internal static unsafe std.MultiMapAllocator* ReturnMultiMapAllocator(std.MultiMapAllocator* allocator, std.SlotHolder* source)
    {
        return allocator;
    }
    internal static unsafe void NoOpMultiMapNodeReleaseB(std.MultiMapTreeBase._Node* _Ptr)
    {
    }
    /// <summary>
    /// Copies the multimap link from *_Val into *_Ptr when _Ptr is not null.
    /// </summary>
    internal static unsafe void AssignMultiMapLink(std.MultiMapTreeBase._Node** _Ptr, std.MultiMapTreeBase._Node** _Val)
    {
        std.MultiMapTreeBase._Node** target = _Ptr;
        if (target != null)
        {
            *target = *_Val;
        }
    }
    /// <summary>
    /// Compares as unsigned integers, so 4294967295 is not less than 1. Equal values give false in
    /// both directions, so neither key orders before the other.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLessUint(std.ComparerA* comparer, uint* _Left, uint* _Right)
    {
        bool result = *_Left < *_Right;
        return result;
    }
    /// <summary>
    /// Copies ByteCnt bytes with memcpy. As memcpy requires, the source and destination ranges must
    /// not overlap.
    /// </summary>
    internal static unsafe void SgfCpyMemBest(void* DstP, void* SrcP, uint ByteCnt)
    {
        memcpy(DstP, SrcP, ByteCnt);
    }
    /// <summary>
    /// Cnt counts elements, not bytes, and a Cnt of 0 leaves memory untouched. For example, the
    /// byte 0xF3 masked with 0x0F becomes 0x03.
    /// </summary>
    internal static unsafe void SgfAndMem(byte* MemP, byte Val, uint Cnt)
    {
        for (; (Cnt != 0); Cnt = Cnt - 1)
        {
            *MemP = (byte)(*MemP & Val);
            MemP = MemP + 1;
        }
    }
    /// <summary>
    /// Pointer arithmetic moves 2 bytes per step, so a Cnt of 3 masks 6 bytes.
    /// </summary>
    internal static unsafe void SgfAndMem(ushort* MemP, ushort Val, uint Cnt)
    {
        for (; (Cnt != 0); Cnt = Cnt - 1)
        {
            *MemP = (ushort)(*MemP & Val);
            MemP = MemP + 1;
        }
    }
    /// <summary>
    /// Steps 4 bytes per element, so a Cnt of 2 masks 8 bytes.
    /// </summary>
    internal static unsafe void SgfAndMem(uint* MemP, uint Val, uint Cnt)
    {
        for (; (Cnt != 0); Cnt = Cnt - 1)
        {
            *MemP = *MemP & Val;
            MemP = MemP + 1;
        }
    }
    /// <summary>
    /// The mask is passed by pointer and read again on each pass instead of once.
    /// </summary>
    internal static unsafe void SgfAndMem(ulong* MemP, ulong* Val, uint Cnt)
    {
        for (; (Cnt != 0); Cnt = Cnt - 1)
        {
            *MemP = *MemP & *Val;
            MemP = MemP + 1;
        }
    }
    /// <summary>
    /// XORs each of Cnt bytes with Val, for example 0x5A becomes 0xA5 with Val 0xFF. Running the
    /// same call twice restores the original bytes.
    /// </summary>
    internal static unsafe void SgfXorMem(byte* MemP, byte Val, uint Cnt)
    {
        for (; (Cnt != 0); Cnt = Cnt - 1)
        {
            *MemP = (byte)(*MemP ^ Val);
            MemP = MemP + 1;
        }
    }
    /// <summary>
    /// Same as the byte form but over Cnt 16-bit elements, so Cnt = 3 touches 6 bytes.
    /// </summary>
    internal static unsafe void SgfXorMem(ushort* MemP, ushort Val, uint Cnt)
    {
        for (; (Cnt != 0); Cnt = Cnt - 1)
        {
            *MemP = (ushort)(*MemP ^ Val);
            MemP = MemP + 1;
        }
    }
    /// <summary>
    /// Over Cnt 32-bit elements, so Cnt = 2 touches 8 bytes. Applying it again with the same Val
    /// undoes it.
    /// </summary>
    internal static unsafe void SgfXorMem(uint* MemP, uint Val, uint Cnt)
    {
        for (; (Cnt != 0); Cnt = Cnt - 1)
        {
            *MemP = *MemP ^ Val;
            MemP = MemP + 1;
        }
    }
}
