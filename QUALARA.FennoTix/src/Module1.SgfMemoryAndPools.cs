/*
 * Low-level helpers for a partial class: they fill, copy and XOR raw memory, wrap malloc and free,
 * edit C strings in place, and convert 32-bit values to byte-reversed and 7-bit variable-length
 * encodings. Several accessors find a header stored 16 bytes before the data pointer they hand
 * out, so the matching get-data and get-header pairs must use the same offset. A file parser reads
 * integers and skips whitespace and '#' line comments, keeping a line counter in the parser
 * object. Configuration accessors reach a node's child-node and value sets, and typed setters and
 * getters keep each value's type tag and payload in step.
 */
using System;

partial class Module1
{
    unsafe static internal void SgfXorMem(ulong* MemP, ulong* Val, uint Cnt)
    {
        // Val is never advanced, so every one of the Cnt 64-bit words is XORed with the same
        // single word; Cnt of 0 leaves memory untouched.
        while (Cnt != 0)
        {
            *MemP = *MemP ^ *Val;
            MemP++;
            Cnt--;
        }
    }


    unsafe static internal void SgfCpyMem(byte* DstP, byte* SrcP, uint Cnt)
    {
        memcpy(DstP, SrcP, Cnt);
        return;
    }

    unsafe static internal void SgfCpyMem(ushort* DstP, ushort* SrcP, uint Cnt)
    {
        // Cnt counts elements, not bytes, so it is scaled by the element width before memcpy; the
        // byte, uint and ulong overloads follow the same rule.
        memcpy(DstP, SrcP, Cnt * sizeof(ushort));
        return;
    }

    unsafe static internal void SgfCpyMem(uint* DstP, uint* SrcP, uint Cnt)
    {
        memcpy(DstP, SrcP, Cnt * sizeof(uint));
        return;
    }

    unsafe static internal void SgfCpyMem(ulong* DstP, ulong* SrcP, uint Cnt)
    {
        memcpy(DstP, SrcP, Cnt * sizeof(ulong));
        return;
    }


    /// <summary>
    /// Fills Cnt consecutive elements with Val, one element at a time; Cnt of 0 writes nothing.
    /// </summary>
    unsafe static internal void SgfSetMem(byte* MemP, byte Val, uint Cnt)
    {
        while (Cnt != 0)
        {
            *MemP = Val;
            MemP++;
            Cnt--;
        }
    }

    unsafe static internal void SgfSetMem(ushort* MemP, ushort Val, uint Cnt)
    {
        while (Cnt != 0)
        {
            *MemP = Val;
            MemP++;
            Cnt--;
        }
    }

    unsafe static internal void SgfSetMem(uint* MemP, uint Val, uint Cnt)
    {
        while (Cnt != 0)
        {
            *MemP = Val;
            MemP++;
            Cnt--;
        }
    }

    unsafe static internal void SgfSetMem(ulong* MemP, ulong* Val, uint Cnt)
    {
        // Unlike the other fill overloads, the value comes through a pointer; it is read again for
        // each element, and all Cnt words get that one value.
        while (Cnt != 0)
        {
            *MemP = *Val;
            MemP++;
            Cnt--;
        }
    }


    unsafe static internal bool SgfVerifyEnvironment()
    {
        return true;
    }

    unsafe static internal void* SgfMalloc(uint Size, bool Swappable)
    {
        return malloc(Size);
    }

    unsafe static internal void SgfFree(void* BufP)
    {
        free(BufP);
    }

    unsafe static internal bool IsNull(sbyte* s)
    {
        // A null pointer and an empty string are treated alike.
        return (s == null || *s == '\0');
    }

    unsafe static internal void SgfLibVersionCheckCascade()
    {
    }

    /*************************
     * ACE user function
     *************************/

    unsafe static internal bool SgfStartAce(uint PoolTotSize, uint PoolBufSize, bool Swappable)
    {
        // AceStartCnt counts nested starts: only the call that raises it from 0 to 1 calls
        // GetLastStatus and returns true, and later calls just count and return false.
        AceStartCnt++;

        if (AceStartCnt == 1)
        {
            GetLastStatus();
            return true;
        }
        else
        {
            return false;
        }
    }

    unsafe static internal bool SgfStopAce()
    {
        // Mirrors SgfStartAce: only the call that brings the count back to 0 calls GetNextStatus
        // and returns true, so starts and stops must be paired.
        AceStartCnt--;

        if (AceStartCnt == 0)
        {
            GetNextStatus();
            return true;
        }
        else
        {
            return false;
        }
    }


    /*************************
     * String functions
     *************************/

    unsafe static internal uint SgfToUpper(sbyte* StringP)
    {
        uint Count;

        Count = 0;

        // A null string converts nothing and reports length 0.
        if (StringP == null)
        {
            return Count;
        }

        // Converts in place and counts the characters it touches, so the result is the string
        // length without the terminator.
        while (*StringP != 0)
        {
            Count++;
            *StringP = (sbyte)toupper(*StringP);
            StringP++;
        }

        return Count;
    }

    unsafe static internal uint SgfToLower(sbyte* StringP)
    {
        uint Count;

        Count = 0;

        if (StringP == null)
        {
            return Count;
        }

        while (*StringP != 0)
        {
            Count++;
            *StringP = (sbyte)tolower(*StringP);
            StringP++;
        }

        return Count;
    }

    unsafe static internal uint SgfStrNCpy(sbyte* DstP, sbyte* SrcP, uint DstSize)
    {
        uint Count;

        Count = 0;

        if (SrcP != null)
        {
            // Copies at most DstSize - 1 characters, leaving room for the terminator; for example
            // DstSize 4 and "hello" give "hel" and a result of 3.
            while (*SrcP != 0 && Count != DstSize - 1)
            {
                *DstP = *SrcP;
                DstP++;
                SrcP++;
                Count++;
            }
        }

        *DstP = (sbyte)0;

        return Count;
    }

    unsafe static internal uint SgfStrCpy(sbyte* DstP, sbyte* SrcP)
    {
        uint Count;

        Count = 0;

        // There is no destination bound: the caller must supply room for the whole source plus its
        // terminator. The result is the number of characters copied.
        while (*SrcP != 0)
        {
            *DstP = *SrcP;
            DstP++;
            SrcP++;
            Count++;
        }

        *DstP = (sbyte)0;

        return Count;
    }






    static internal uint SgfByteSwapSC(uint v)
    {
        // Byte-swaps each 16-bit half and exchanges the halves, which fully reverses the four
        // bytes: 0x11223344 becomes 0x44332211.
        return ((v & 0xffff & 0xff) << 8 | (v & 0xffff & 0xff00) >> 8) << 16 |
               ((v >> 16 & 0xffff & 0xff) << 8 | (v >> 16 & 0xffff & 0xff00) >> 8);
    }

    static internal ushort SgfByteSwapSC(ushort v)
    {
        return (ushort)((v & 0xff) << 8 | (v & 0xff00) >> 8);
    }

    unsafe static internal uint SgfToExp(byte* DstP, uint Val)
    {
        uint Size;

        // Stores Val as 7-bit groups, least significant first, with bit 7 set on every byte except
        // the last. Example: 300 (0x12C) takes two bytes, 0xAC then 0x02. In the five-byte form
        // the last byte holds only the top 4 bits.
        if ((Val & (uint)0xf0000000) != 0)
        {
            // Needs five chars

            *((sbyte*)DstP + 0) = (sbyte)(unchecked((int)(Val & 0x7f)) | 0x80);
            *((sbyte*)DstP + 1) = (sbyte)(unchecked((int)((Val >> 7) & 0x7f)) | 0x80);
            *((sbyte*)DstP + 2) = (sbyte)(unchecked((int)((Val >> 14) & 0x7f)) | 0x80);
            *((sbyte*)DstP + 3) = (sbyte)(unchecked((int)((Val >> 21) & 0x7f)) | 0x80);
            *((sbyte*)DstP + 4) = (sbyte)(unchecked((int)((Val >> 28) & 0x0f)));
            Size = 5;
        }
        else if ((Val & (uint)0xffe00000) != 0)
        {
            // Needs four chars

            *((sbyte*)DstP + 0) = (sbyte)(unchecked((int)(Val & 0x7f)) | 0x80);
            *((sbyte*)DstP + 1) = (sbyte)(unchecked((int)((Val >> 7) & 0x7f)) | 0x80);
            *((sbyte*)DstP + 2) = (sbyte)(unchecked((int)((Val >> 14) & 0x7f)) | 0x80);
            *((sbyte*)DstP + 3) = (sbyte)(unchecked((int)((Val >> 21) & 0x7f)));
            Size = 4;
        }
        else if ((Val & (uint)0xffffc000) != 0)
        {
            // Needs three chars

            *((sbyte*)DstP + 0) = (sbyte)(unchecked((int)(Val & 0x7f)) | 0x80);
            *((sbyte*)DstP + 1) = (sbyte)(unchecked((int)((Val >> 7) & 0x7f)) | 0x80);
            *((sbyte*)DstP + 2) = (sbyte)(unchecked((int)((Val >> 14) & 0x7f)));
            Size = 3;
        }
        else if ((Val & (uint)0xffffff80) != 0)
        {
            // Needs two chars

            *((sbyte*)DstP + 0) = (sbyte)(unchecked((int)(Val & 0x7f)) | 0x80);
            *((sbyte*)DstP + 1) = (sbyte)(unchecked((int)((Val >> 7) & 0x7f)));
            Size = 2;
        }
        else
        {
            // Needs one char

            *((sbyte*)DstP + 0) = (sbyte)unchecked((int)Val);
            Size = 1;
        }

        // Return number of chars in string
        return Size;
    }

    unsafe static internal uint SgfFromExp(byte* SrcP, uint* ValP)
    {
        uint Index;
        uint ValX;

        Index = 0;
        ValX = 0;

        do
        {
            // Each byte adds its low 7 bits at the next 7-bit position; the loop stops after a
            // byte with bit 7 clear or after 5 bytes. Decoding 0xAC 0x02 gives 0x2C + (2 << 7) =
            // 300 and a result of 2 bytes consumed.
            ValX = ValX | ((*((byte*)SrcP + Index) & (uint)0x7f) << (int)(Index * 7));

            Index++;

        } while (Index != 5 && ((*((byte*)SrcP + Index - 1) & 0x80) != 0));


        *(int*)ValP = (int)ValX;
        return Index;
    }

    unsafe static internal uint SgfExpSize(uint Val)
    {
        uint Size;

        // Uses the same thresholds as SgfToExp, so a buffer sized by this result fits the encoding
        // exactly: below 128 takes 1 byte, below 16384 takes 2, below 2^21 takes 3, below 2^28
        // takes 4, and anything larger takes 5.
        if ((Val & (uint)0xf0000000) != 0)
        {
            Size = 5;
        }
        else if ((Val & (uint)0xffe00000) != 0)
        {
            Size = 4;
        }
        else if ((Val & (uint)0xffffc000) != 0)
        {
            Size = 3;
        }
        else if ((Val & (uint)0xffffff80) != 0)
        {
            Size = 2;
        }
        else
        {
            Size = 1;
        }


        return Size;
    }

    unsafe static internal void SgfTerminatePath(sbyte* DirP)
    {
        uint DirSize;

        // A null or empty path is left as it is, so it never becomes a lone backslash.
        if (DirP == null || *DirP == 0)
        {
            return;
        }

        DirSize = strlen(DirP);

        // Appends a backslash only when the last character is not already one. The buffer must
        // have room for one more character plus a new terminator.
        if (*(DirP + DirSize - 1) != '\\')
        {
            *(DirP + DirSize) = (sbyte)'\\';
            DirSize++;

            *(DirP + DirSize) = (sbyte)0;
        }
    }

    unsafe static internal int ApplyPolicyForward(int Policy, int Offset)
    {
        int Result, Ndx;


        // Starts from MinOfTwo(Policy, 2) and passes the result through ClampRange Offset times;
        // an Offset of 0 returns the starting value unchanged.
        Result = MinOfTwo(Policy, 2);

        for (Ndx = 0; Ndx != Offset; Ndx++)
        {
            Result = ClampRange(Policy, Result, 2);
        }

        return Result;
    }

    unsafe static internal int ApplyPolicyReverse(int Policy, int Offset)
    {
        int Result, Ndx;


        // The reverse form starts from MaxOfTwo and repeats ClampValue Offset times, in the same
        // pattern as ApplyPolicyForward.
        Result = MaxOfTwo(Policy, 2);

        for (Ndx = 0; Ndx != Offset; Ndx++)
        {
            Result = ClampValue(Policy, Result, 2);
        }

        return Result;
    }

    unsafe static internal int SgfMemCmp(uint* Src1P, uint* Src2P, uint Count)
    {
        int Result;

        // Comparison starts at the highest-indexed word and moves down, so the last element is
        // treated as the most significant. The first unequal pair decides the sign of the result.
        Src1P += Count - 1;
        Src2P += Count - 1;

        while (Count != 0 && *Src1P == *Src2P)
        {
            Src1P--;
            Src2P--;
            Count--;
        }

        // Reaching Count 0 means every word matched; a Count of 0 on entry also returns 0 without
        // reading either array.
        if (Count == 0)
        {
            Result = 0;
        }
        else
        {
            Result = (int)*Src1P - (int)*Src2P;
        }

        return Result;
    }

    unsafe static internal byte* SgfAdjPtr(byte* Buf, uint Align)
    {
        byte* NewBuf;

        // Rounds Buf up to the next multiple of Align, which must be a power of two: Buf 0x1003
        // with Align 8 gives 0x1008, and an already aligned pointer is returned unchanged.
        NewBuf = (byte*)(((long)Buf + Align - 1) & ~(long)(Align - 1));
        return NewBuf;
    }


    unsafe static internal void* __InlineInterlockedCompareExchangePointer(
        void** Destination, void* ExChange, void* Comperand)
    {
        void* r;
        // Destination is reinterpreted as an int pointer for the call. Whatever the exchange call
        // returns is passed straight back to the caller.
        r=InterlockedCompareExchange((int*)Destination, ExChange, Comperand);
        return r;
    }

    unsafe static internal void SgfAtomicAdd(uint* ArgP, uint Val, SgfVoidReturn_t VoidReturn)
    {
        // Adding 0 skips the interlocked call entirely.
        if (Val != 0)
        {
            InterlockedExchangeAdd((int*)ArgP, (int)Val);
        }
    }

    unsafe static internal void SgfAtomicSub(uint* ArgP, uint Val, SgfVoidReturn_t VoidReturn)
    {
        if (Val != 0)
        {
            // Subtraction is done as an interlocked add of the negated value.
            InterlockedExchangeAdd((int*)ArgP, -(int)Val);
        }
    }

    unsafe static internal void* SgfAtomicCondExc(void** DstP, void* NewP, void* OldP)
    {
        void* Result;

        Result = InterlockedCompareExchange((int*)DstP, NewP, OldP);
        return Result;
    }


    unsafe static internal void AddPoolRef(CSgfPool.Status *StatusP)
    {
        // Both counters rise on each add, but ReleasePoolRef lowers only InitCnt__, so UseCountB__
        // keeps a running total of adds.
        InterlockedIncrement((int*)(&(*StatusP).InitCnt__));

        InterlockedIncrement((int*)(&(*StatusP).UseCountB__));
    }

    unsafe static internal void ReleasePoolRef(CSgfPool.Status *StatusP)
    {
        InterlockedDecrement((int*)(&(*StatusP).InitCnt__));
    }

    unsafe static internal CSgfPool.Status* GetPoolStatus(CSgfPool *PoolP)
    {
        CSgfPool.Status* StatusP;
        // The pool's first status is the one linked after its StatusHead__.
        StatusP = (CSgfPool.Status*)(*PoolP).StatusHead__.NextStatusP__;

        return StatusP;
    }

    unsafe static internal void ReleaseMallocPool(CMallocPool *MallocPoolP)
    {
        // The CMallocPool pointer is moved back 12 bytes to the start of the CSgfPool it is taken
        // to sit inside before that pool is released.
        ReleasePool((CSgfPool *)((byte*)MallocPoolP - 12));
    }

    unsafe static internal uint GetBlockSize(void* DataP)
    {
        uint Size;
        LinSegHead* HeadP;

        // AllocLinSegment writes a LinSegHead 16 bytes before each returned data pointer; this
        // reads the requested Size__ back from that header.
        HeadP = (LinSegHead*)((byte*)DataP - 16);

        Size = (*HeadP).Size__;


        return Size;
    }

    unsafe static internal void FreeIfNotNull(void* DataP)
    {
        if (DataP != null)
            FreeBlock(DataP);
    }

    unsafe static internal void* GetBufferData(CBufferPool.BufHead* Hp)
    {
        void* DataP;

        // Data starts 16 bytes past its BufHead; GetBufferHeader undoes this by stepping back the
        // same 16 bytes.
        DataP = (void*)((byte*)Hp + 16);

        return DataP;
    }

    unsafe static internal CBufferPool.BufHead* GetBufferHeader(void* DataP)
    {
        CBufferPool.BufHead* Hp;

        Hp = (CBufferPool.BufHead*)((byte*)DataP - 16);

        return Hp;
    }

    unsafe static internal void* AllocNoThrow(uint size, std.nothrow_t* NoThrowP)
    {
        void* ObjP;

        // Passes a 0 second argument to AllocateBlock and returns its pointer as is.
        ObjP = AllocateBlock(size, 0);

        return ObjP;
    }

    unsafe static internal void ReleaseObject(void* ObjP)
    {
        // All four ReleaseObject and ReleaseObjectSafe overloads end in DestroyObject on the
        // object pointer alone.
        DestroyObject(ObjP);
    }

    unsafe static internal void ReleaseObject(void* ObjP, CSgfPool *PoolP)
    {
        ReleaseObject(ObjP);
    }

    unsafe static internal void ReleaseObjectSafe(void* ObjP)
    {
        ReleaseObject(ObjP);
    }

    unsafe static internal void ReleaseObjectSafe(void* ObjP, CSgfPool *PoolP)
    {
        ReleaseObject(ObjP);
    }

    unsafe static internal void* GetMallocBufferData(CMallocPool.BufHead* Hp)
    {
        void* DataP;

        // Same 16-byte header layout as GetBufferData, for CMallocPool buffers;
        // GetMallocBufferHeader is its inverse.
        DataP = (void*)((byte*)Hp + 16);

        return DataP;
    }

    unsafe static internal CMallocPool.BufHead* GetMallocBufferHeader(void* DataP)
    {
        CMallocPool.BufHead* Hp;

        Hp = (CMallocPool.BufHead*)((byte*)DataP - 16);

        return Hp;
    }

    unsafe static internal void* DisposeLinSegBuffer(CLinSegBuf *BufP, uint Flags)
    {
        // The buffer is always finalized; bit 0 of Flags also deletes the object itself. The
        // pointer returned is the one passed in, and it must not be used after a delete.
        FinalizeLinSegBuffer(BufP);
        if ((Flags & 1) != 0)
        {
            delete((void*)BufP);
        }
        return BufP;
    }

    unsafe static internal byte* AllocLinSegment(CLinSegBuf *BufP, uint Size)
    {
        uint EndOffset;
        uint NewSize;
        LinSegHead* Hp;

        byte* NewDataP;

        // Adds the 16-byte header and rounds up to a multiple of 8: Size 10 gives 10 + 16 + 7 =
        // 33, rounded down to 32.
        NewSize = ((Size + 16 + 8 - 1) & ~(uint)(8 - 1));
        EndOffset = ReserveSegment(BufP, NewSize);
        // If the reserved offset plus the rounded size passes MaxMemSize__, the overflow is raised
        // through the buffer's ExceptionP__ and the result is null.
        if (EndOffset + NewSize > (*BufP).MaxMemSize__)
        {
            RaiseSegmentOverflow((*BufP).ExceptionP__, BufP);

            NewDataP = null;
        }
        else
        {
            ResetSegment(BufP);
            // The header is placed at the reserved offset inside the current block. It holds a
            // boundary tag, the owning buffer and the unrounded Size, which GetBlockSize later
            // reads back.
            Hp = (LinSegHead*)((byte*)((*BufP).CurBlkP__) + EndOffset);

            Hp->BoundTag__ = 0xdabbfed2;

            Hp->LinSegBufP__ = BufP;
            Hp->Size__ = Size;

            // The caller gets the address just past the 16-byte header.
            NewDataP = (byte*)Hp + 16;
        }

        return NewDataP;
    }

    unsafe static internal void* memchr(void* _Pv, int _C, uint _N)
    {
        void* r;

        r = null;
        // Scans at most _N bytes for the low 8 bits of _C and returns the first match, or null if
        // none is found or _N is 0.
        for (byte* p = (byte*)_Pv; _N != 0; p++, _N--)
        {
            if (*p == (byte)_C)
            {
                r = p;
                break;
            }
        }

        return r;
    }

    unsafe static internal uint SgfToXdr(byte* DstP, uint Val)
    {
        uint* It;

        It = (uint*)DstP;
        *It = (uint)SgfByteSwapSC(Val);

        return 4;
    }

    unsafe static internal uint SgfFromXdr(byte* SrcP, uint* ValP)
    {
        uint ValX;
        uint* It;

        It = (uint*)SrcP;
        // Reverses what SgfToXdr wrote, because reversing the bytes twice restores the original
        // value.
        ValX = (uint)*It;
        *ValP = (uint)SgfByteSwapSC(ValX);

        return 4;
    }

    unsafe static internal bool IsLessCaseInsensitive(CSgfILess *LessP, sbyte* s1P, sbyte* s2P)
    {
        // Null sorts before any string, and two nulls are not less than each other, so nulls stay
        // consistent with the case-insensitive order of non-null strings.
        if (s1P == null && s2P == null)
        {
            return false;
        }
        else if (s1P == null)
        {
            return true;
        }
        else if (s2P == null)
        {
            return false;
        }
        else
        {
            return ((_stricmp(s1P, s2P) < 0) ? true : false);
        }
    }

    unsafe static internal ProcBuffer.ProcBufHead* GetProcBufferHead(ProcBuffer *ProcBufP)
    {
        ProcBuffer.ProcBufHead* r;

        // GetProcBufferHead and GetProcBufferHeadRaw both return the buffer linked after
        // ProcBufHead__.
        r = (*ProcBufP).ProcBufHead__.NextBufP__;


        return r;
    }

    unsafe static internal ProcBuffer.ProcBufHead* GetProcBufferHeadRaw(ProcBuffer *ProcBufP)
    {
        ProcBuffer.ProcBufHead* r;

        r = (*ProcBufP).ProcBufHead__.NextBufP__;


        return r;
    }

    unsafe static internal uint GetProcSegmentSize(CSgfProcSeg *SegP)
    {
        uint  ValX;

        ValX = (uint)(*SegP).SizeIndex__;
        return ValX;
    }

    unsafe static internal SgfLogRow* GetLogRow(CSgfLogEntry *EntryP)
    {
        SgfLogRow* r;

        // The row data starts 4 bytes into the log entry.
        r=(SgfLogRow*)((byte*)EntryP+ 4);
        return r;
    }

    unsafe static internal void SetLogEntryCode(CSgfLogEntry *EntryP, uint Code)
    {
        (*(EntryP)).Size__ = (int)Code;
    }

    unsafe static internal uint GetParseErrorPosition(CSgfParseException *ExceptionP)
    {
        uint b;

        // Reports the exception's Line__ value as the error position.
        b = (uint)(*(ExceptionP)).Line__;

        return b;
    }

    unsafe static internal void DisposeParseException(CSgfParseException *ExceptionP)
    {
        // Disposal goes through the base CSgfException routine.
        DisposeException((CSgfException*)(ExceptionP));
    }

    unsafe static internal void SetCfgNameTextIndex(CfgName *NameP, uint TextIndex)
    {
        (*(NameP)).Text__ = (int)TextIndex;
    }

    unsafe static internal uint GetCfgNameTextIndex(CfgName *NameP)
    {
        uint b;

        b = (uint)(*(NameP)).Text__;
        return b;
    }

    unsafe static internal CfgIndexedName* GetCfgIndexedName(CSgfCfgElement *ElementP)
    {
        CfgIndexedName* r;

        // The indexed name sits 4 bytes into the configuration element.
        r=(CfgIndexedName*)((byte*)ElementP+ 4);
        return r;
    }

    unsafe static internal CfgNode* GetCfgParentNode(CSgfCfgElement *ElementP)
    {
        CfgNode* r;

        r = (*ElementP).ParentP__;
        return r;
    }

    unsafe static internal CfgFile* GetCfgFile(CSgfCfgElement *ElementP)
    {
        CfgFile* r;

        r = (*ElementP).CfgFileP__;
        return r;
    }

    unsafe static internal bool IsPastBufferEnd(CParser *ParserP, void* BufP)
    {
        bool r;

        // The pointer form compares BufP to a fixed byte offset from the start of the parser
        // object, while the index form below compares an index to its own fixed limit.
        r = (((byte*)BufP >= (byte*)ParserP + 32755) ? true : false);

        return r;
    }

    unsafe static internal bool IsPastBufferEnd(CParser *ParserP, uint Index)
    {
        bool r;

        r = ((Index >= 32751) ? true : false);
        return r;
    }

    unsafe static internal CParser* InitParser(CParser *ParserP, _iobuf* FileP)
    {
        (*ParserP).FilePtr__ = FileP;
        (*ParserP).LineNo__ = 0;
        return ParserP;
    }

    unsafe static internal uint GetParserLine(CParser *ParserP)
    {
        uint r;

        r= (uint)((*ParserP).LineNo__);
        return r;
    }

    unsafe static internal CSgfU32Array* AllocU32Array(CSgfU32Array *ArrayP, uint Size)
    {
        (*(ArrayP)).Array__ = (uint*)malloc(Size * sizeof(uint));

        return ArrayP;
    }

    unsafe static internal void FreeU32Array(CSgfU32Array *ArrayP)
    {
        free((void *) (*(ArrayP)).Array__);
    }

    unsafe static internal uint* GetU32ArrayElement(CSgfU32Array *ArrayP, uint Index)
    {
        uint* r;

        r = (uint*)(*(ArrayP)).Array__ + Index;
        return r;
    }


    unsafe static internal CSgfNameArray* AllocNameArray(CSgfNameArray *ArrayP, uint Size)
    {
        (*(ArrayP)).Count__ = Size;


        (*(ArrayP)).Array__ = (CSgfPar*)malloc(Size * 4);
        memset((*ArrayP).Array__, 0, Size * 4);

        return ArrayP;
    }

    unsafe static internal void FreeNameArray(CSgfNameArray *ArrayP)
    {
        while ((*ArrayP).Count__ != 0)
        {
            // Destroys entries from the last one down, lowering Count__ after each, so Count__ is
            // 0 once the storage is freed.
            DestroyName((CSgfPar*)((byte*)(*ArrayP).Array__ + ((*ArrayP).Count__ - 1) * 4), 0);
            (*ArrayP).Count__--;
        }

        free((void*)(*ArrayP).Array__);
    }

    unsafe static internal CSgfNodeArray* AllocNodeArray(CSgfNodeArray *ArrayP, uint Size)
    {
        (*ArrayP).Array__ = (CSgfNode**)malloc(Size * sizeof(CSgfNode*));

        return ArrayP;
    }

    unsafe static internal void FreeNodeArray(CSgfNodeArray *ArrayP)
    {
        free((void*)(*(ArrayP)).Array__);
    }

    unsafe static internal void SkipWhitespace(CParser *ParserP)
    {
        int rd_ch;

        // Consumes whitespace without counting newlines, then pushes back the first other
        // character so the next read sees it; nothing is pushed back at end of file.
        rd_ch = getc((*ParserP).FilePtr__);

        while (isspace(rd_ch) != 0)
        {
            rd_ch = getc((*ParserP).FilePtr__);
        }

        if (rd_ch != -1)
        {
            ungetc(rd_ch, (*ParserP).FilePtr__);
        }
    }

    unsafe static internal void SkipLineComment(CParser *ParserP)
    {
        int rd_ch;

        rd_ch = fgetc((*ParserP).FilePtr__);

        // Stops at the first carriage return, line feed or end of file, having consumed that
        // character, and then counts one line.
        while (rd_ch != '\r' && rd_ch != '\n' && rd_ch != -1)
        {
            rd_ch = fgetc((*ParserP).FilePtr__);
        }

        (*ParserP).LineNo__++;
    }

    unsafe static internal int ReadNonSpaceChar(CParser *ParserP)
    {
        int rd_ch;

        // Every line feed read here raises LineNo__. A '#' sends the rest of that line to
        // SkipLineComment, which counts the line end it consumes.
        rd_ch = fgetc((*ParserP).FilePtr__);
        if (rd_ch == '\n')
            (*ParserP).LineNo__++;

        while (isspace(rd_ch) != 0 || rd_ch == '#')
        {
            if (rd_ch == '#')
            {
                SkipLineComment(ParserP);
            }

            rd_ch = fgetc((*ParserP).FilePtr__);
            if (rd_ch == '\n')
                (*ParserP).LineNo__++;
        }

        // The result is the first character that is neither whitespace nor part of a comment, or
        // -1 at end of file.
        return rd_ch;
    }

    unsafe static internal int ReadInteger(CParser *ParserP)
    {
        int rd_ch;
        int ValX;
        int Value;
        bool SgnB;

        ValX = 0;
        SgnB = false;

        // Leading whitespace and comments are skipped first. A '-' sets the sign and is consumed
        // even if no digit follows, which then yields 0.
        rd_ch = ReadNonSpaceChar(ParserP);
        if (rd_ch == '-')
        {
            SgnB = true;
            rd_ch = fgetc((*ParserP).FilePtr__);
        }

        // Accumulates decimal digits; for input "  -42;" it reads 4 and 2 to make 42, pushes ';'
        // back and returns -42. With no digits the value is 0.
        while (rd_ch >= '0' && rd_ch <= '9')
        {
            ValX = ValX * 10;
            ValX = ValX + (rd_ch - '0');

            rd_ch = fgetc((*ParserP).FilePtr__);
        }

        if (rd_ch != -1)
        {
            ungetc(rd_ch, (*ParserP).FilePtr__);
        }

        if (SgnB)
        {
            Value = -ValX;
        }
        else
        {
            Value = ValX;
        }

        return Value;
    }

    unsafe static internal void SkipToSemicolon(CParser *ParserP)
    {
        int rd_ch;

        rd_ch = fgetc((*ParserP).FilePtr__);

        // Consumes through the next ';', or to end of file if there is none; newlines passed over
        // here are not counted.
        while (rd_ch != ';' && rd_ch != -1)
        {
            rd_ch = fgetc((*ParserP).FilePtr__);
        }
    }

    unsafe static internal void ClearElementSet(CSgfCfgElemSet *SetP)
    {
        // The element set's inner Set__ is cleared as a NameSet.
        ClearNameSet((NameSet*)&(*(SetP)).Set__);
    }

    unsafe static internal NameSet.iterator* AssignSetIterator(NameSet.iterator* DstP, NameSet.iterator* SrcP)
    {
        // Both iterator kinds are copied through the const-iterator assignment; the flagged form
        // below also copies IsOrdered__.
        AssignConstIterator((NameSet.const_iterator*)DstP, (NameSet.const_iterator*)SrcP);
        return (DstP);
    }

    unsafe static internal ForwardIterator* AssignForwardIterator(ForwardIterator* DstP, ForwardIterator* SrcP)
    {
        // Forward and reverse iterators share one base-class copy.
        AssignIteratorBase((std._Iterator_base*)DstP, (std._Iterator_base*)SrcP);

        return (DstP);
    }

    unsafe static internal ReverseIterator* AssignReverseIterator(ReverseIterator* DstP, ReverseIterator* SrcP)
    {
        AssignIteratorBase((std._Iterator_base*)DstP, (std._Iterator_base*)SrcP);

        return (DstP);
    }

    unsafe static internal void SetCfgParentNode(CSgfCfgElement *ElementP, CfgNode* ParentP)
    {
        (*ElementP).ParentP__ = ParentP;
    }

    unsafe static internal uint GetCfgElementSetCount(CSgfCfgElemSet *SetP)
    {
        return (*SetP).Set__.Size_;
    }

    unsafe static internal FlaggedIterator* AssignFlaggedIterator(FlaggedIterator* DstP, FlaggedIterator* SrcP)
    {
        AssignConstIterator((NameSet.const_iterator*)DstP, (NameSet.const_iterator*)SrcP);
        (*DstP).IsOrdered__ = (*SrcP).IsOrdered__;
        return (DstP);
    }

    unsafe static internal void RemoveCfgValue(CfgNode* NodeP, sbyte* NameP, uint Ndx)
    {
        // Every node operation here first checks CfgFileP__: with no file attached, finds and
        // first/last lookups return null and changes do nothing.
        if ((*NodeP).CfgFileP__ == null)
        {
            return;
        }

        // Values are held in ValueSetP__ and child nodes in NodeSetP__, so value and node
        // operations reach different sets through the same helpers.
        RemoveCfgElement((*NodeP).ValueSetP__, (CfgFile*)(*NodeP).CfgFileP__, NameP, Ndx);
    }

    unsafe static internal CfgNode* FindCfgNode(CfgNode* NodeP, sbyte* NameP, uint Ndx)
    {
        CfgNode* Result;

        if ((*NodeP).CfgFileP__ == null)
        {
            return null;
        }

        Result = (CfgNode*)FindCfgElement((*NodeP).NodeSetP__, (CfgFile*)(*NodeP).CfgFileP__, NameP, Ndx);
        return Result;
    }

    unsafe static internal CfgValue* FindCfgValue(CfgNode* NodeP, sbyte* NameP, uint Ndx)
    {
        CfgValue* Result;

        if ((*NodeP).CfgFileP__ == null)
        {
            return null;
        }

        Result = (CfgValue*)FindCfgElement((*NodeP).ValueSetP__, (CfgFile*)(*NodeP).CfgFileP__, NameP, Ndx);
        return Result;
    }

    unsafe static internal void RemoveCfgNode(CfgNode* NodeP, sbyte* NameP, uint Ndx)
    {
        if ((*NodeP).CfgFileP__ == null)
        {
            return;
        }

        RemoveCfgElement((*NodeP).NodeSetP__, (CfgFile*)(*NodeP).CfgFileP__, NameP, Ndx);
        return;
    }

    unsafe static internal void AddCfgNode(CfgNode* NodeP, sbyte* NameP, uint Ndx)
    {
        if ((*NodeP).CfgFileP__ == null)
        {
            return;
        }

        AddCfgElement((*NodeP).NodeSetP__, (CfgFile*)(*NodeP).CfgFileP__, NameP, Ndx);
        return;
    }

    unsafe static internal CfgNode* GetFirstCfgNode(CfgNode* NodeP)
    {
        CfgNode*  r;

        if ((*NodeP).CfgFileP__ != null)
        {
            r = (CfgNode*)GetFirstCfgElement((*NodeP).NodeSetP__);
        }
        else
        {
            r = null;
        }
        return r;
    }

    unsafe static internal CfgNode* GetLastCfgNode(CfgNode* NodeP)
    {
        CfgNode*  r;

        if ((*NodeP).CfgFileP__ != null)
        {
            r = (CfgNode*)GetLastCfgElement((*NodeP).NodeSetP__);
        }
        else
        {
            r = null;
        }
        return r;
    }

    unsafe static internal CfgValue* GetFirstCfgValue(CfgNode* NodeP)
    {
        CfgValue*  r;

        if ((*NodeP).CfgFileP__ != null)
        {
            r = (CfgValue*)GetFirstCfgElement((*NodeP).ValueSetP__);
        }
        else
        {
            r = null;
        }
        return r;
    }

    unsafe static internal CfgValue* GetLastCfgValue(CfgNode* NodeP)
    {
        CfgValue*  r;

        if ((*NodeP).CfgFileP__ != null)
        {
            r = (CfgValue*)GetLastCfgElement((*NodeP).ValueSetP__);
        }
        else
        {
            r = null;
        }
        return r;
    }

    unsafe static internal void ResetCfgValue(CfgValue* ValueP)
    {
        (*ValueP).ParentP__ = null;

        DeallocCfgElement((CSgfCfgElement*)(ValueP));
    }

    unsafe static internal void SetCfgValue(CfgValue* ValueP, uint Val)
    {
        if ((*ValueP).CfgFileP__ == null)
        {
            return;
        }

        // Each setter first resets the stored data to INVALID and frees any string payload, so the
        // new number or flag never sits beside a stale string.
        ResetCfgValueData((CfgValueData*)&(*ValueP).Value, SgfCfgValue.INVALID);

        if ((*ValueP).StringP != null)
        {
            DestroyObject((void*)(*ValueP).StringP);

            (*ValueP).StringP = null;
            (*ValueP).StringSiz = 0;
        }

        (*ValueP).valInt__ = (int)Val;
        (*ValueP).Type__ = SgfCfgValue.INTEGER;
    }

    unsafe static internal void SetCfgValue(CfgValue* ValueP, int Val)
    {
        if ((*ValueP).CfgFileP__ == null)
        {
            return;
        }

        ResetCfgValueData((CfgValueData*)&(*ValueP).Value, SgfCfgValue.INVALID);

        if ((*ValueP).StringP != null)
        {
            DestroyObject((void*)(*ValueP).StringP);

            (*ValueP).StringP = null;
            (*ValueP).StringSiz = 0;
        }

        (*ValueP).valInt__ = Val;
        (*ValueP).Type__ = SgfCfgValue.NEGATIVE;
    }

    unsafe static internal void SetCfgValue(CfgValue* ValueP, bool Val)
    {
        if ((*ValueP).CfgFileP__ == null)
        {
            return;
        }

        ResetCfgValueData((CfgValueData*)&(*ValueP).Value, SgfCfgValue.INVALID);

        if ((*ValueP).StringP != null)
        {
            DestroyObject((void*)(*ValueP).StringP);

            (*ValueP).StringP = null;
            (*ValueP).StringSiz = 0;
        }

        (*ValueP).valBool__ = Val;
        (*ValueP).Type__ = SgfCfgValue.BOOLEAN;
    }

    unsafe static internal void SetCfgValue(CfgValue* ValueP, double* Val)
    {
        if ((*ValueP).CfgFileP__ == null)
        {
            return;
        }

        ResetCfgValueData((CfgValueData*)&(*ValueP).Value, SgfCfgValue.INVALID);
        if ((*ValueP).StringP != null)
        {
            DestroyObject((void*)(*ValueP).StringP);
            (*ValueP).StringP = null;
            (*ValueP).StringSiz = 0;
        }

        (*ValueP).valDbl__ = *Val;
        (*ValueP).Type__ = SgfCfgValue.FLOAT;
    }

    unsafe static internal void SetCfgValue(CfgValue* ValueP, float Val)
    {
        if ((*ValueP).CfgFileP__ == null)
        {
            return;
        }

        ResetCfgValueData((CfgValueData*)&(*ValueP).Value, SgfCfgValue.INVALID);

        if ((*ValueP).StringP != null)
        {
            DestroyObject((void*)(*ValueP).StringP);

            (*ValueP).StringP = null;
            (*ValueP).StringSiz = 0;
        }

        (*ValueP).valDbl__ = (double)Val;
        (*ValueP).Type__ = SgfCfgValue.FLOAT;
    }

    unsafe static internal uint GetCfgValue(CfgValue* ValueP, double* ValP)
    {
        if ((*ValueP).CfgFileP__ == null)
        {
            // Status codes: 0 is success, 0x41000411 means no configuration file is attached, and
            // 0x4100040F means the stored type is not accepted.
            return 0x41000411;
        }

        // Only a FLOAT value is returned as a double; integers and booleans are not converted.
        if ((*ValueP).Type__ == SgfCfgValue.FLOAT)
        {
            *ValP = (*ValueP).valDbl__;
            return 0;
        }

        return 0x4100040F;

    }

    unsafe static internal uint GetCfgValue(CfgValue* ValueP, uint* ValP)
    {
        if ((*ValueP).CfgFileP__ == null)
        {
            return 0x41000411;
        }

        // INTEGER values are cast to the target width and BOOLEAN gives 0 or 1. Other tags,
        // NEGATIVE included, return the type-mismatch code.
        switch ((*ValueP).Type__)
        {
          case SgfCfgValue.INTEGER:
            *ValP = (uint)((*ValueP).valInt__);
            return 0;
          case SgfCfgValue.BOOLEAN:
            if ((*ValueP).valBool__ == false)
            {
                *ValP = 0;
            }
            else
            {
                *ValP = 1;
            }
            return 0;
          default:
            return 0x4100040F;
        }
    }

    unsafe static internal uint GetCfgValue(CfgValue* ValueP, ushort* ValP)
    {
        if ((*ValueP).CfgFileP__ == null)
        {
            return 0x41000411;
        }

        switch ((*ValueP).Type__)
        {
          // The cast keeps only the low 16 bits, so a stored 70000 reads back as 4464.
          case SgfCfgValue.INTEGER:
            *ValP = (ushort)((*ValueP).valInt__);
            return 0;
          case SgfCfgValue.BOOLEAN:
            if ((*ValueP).valBool__ == false)
            {
                *ValP = 0;
            }
            else
            {
                *ValP = 1;
            }
            return 0;
          default:
            return 0x4100040F;
        }
    }

    unsafe static internal uint GetCfgValueAsByte(CfgValue* ValueP, byte* ValP)
    {
        if ((*ValueP).CfgFileP__ == null)
        {
            return 0x41000411;
        }

        switch ((*ValueP).Type__)
        {
          // The cast keeps only the low 8 bits, so a stored 300 reads back as 44.
          case SgfCfgValue.INTEGER:
            *ValP = (byte)((*ValueP).valInt__);
            return 0;
          case SgfCfgValue.BOOLEAN:
            if ((*ValueP).valBool__ == false)
            {
                *ValP = 0;
            }
            else
            {
                *ValP = 1;
            }
            return 0;
          default:
            return 0x4100040F;
        }
    }
}
