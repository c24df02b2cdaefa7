internal partial class Module1
{
    /// <summary>
    /// Switches an image block into its active state. The byte at offset 308 is the state flag (0
    /// inactive, 1 active), and the image starts at offset 312. On an already active block it
    /// returns true without touching the image, so repeated calls never swap the header twice. The
    /// flag is set only when SwapImageHeader3 reports success.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean ActivateImageBlock(ImageBlock* a, void* SPadP, System.UInt32 SPadLen)
    {
        System.Boolean c;
        if (*((System.SByte*)a + 308) == 0)
        {
            if (SwapImageHeader3((ImageBlock.Image*)((System.SByte*)a + 312)))
            {
                *((System.SByte*)a + 308) = 1;
                c = true;
            }
            else
            {
                c = false;
            }
        }
        else
        {
            c = true;
        }
        return c;
    }
    
    /// <summary>
    /// Undoes ActivateImageBlock. When the flag at offset 308 is 1, the header is swapped with
    /// SwapImageHeaderCopy, and the flag is cleared only if that call succeeds. When the flag is
    /// not 1, the header is still swapped, this time with SwapImageHeader3, and the flag keeps its
    /// value. In that case the result is that call's return value.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean DeactivateImageBlock(ImageBlock* a, void* SPadP, System.UInt32 SPadLen)
    {
        System.Boolean c;
        if (*((System.SByte*)a + 308) == 1)
        {
            if (SwapImageHeaderCopy((ImageBlock.Image*)((System.SByte*)a + 312)))
            {
                *((System.SByte*)a + 308) = 0;
                c = true;
            }
            else
            {
                c = false;
            }
        }
        else
        {
            c = SwapImageHeader3((ImageBlock.Image*)((System.SByte*)a + 312));
        }
        return c;
    }
    
    /// <summary>
    /// The payload starts at offset 344, which is 312 + 32. These are the same bytes
    /// SwapImageHeader3 rewrites when given the image at offset 312, so the byte order seen here
    /// depends on whether the block has been activated.
    /// </summary>
    internal static unsafe System.Byte* GetImageBlockBuffer(ImageBlock* a)
    {
        System.Byte* c = (System.Byte*)((System.SByte*)a + 344);
        return c;
    }
    
    /// <summary>
    /// Uses the same flag at offset 308 as the image block. Here the payload at 344 (312 + 32) is
    /// an alarm key, swapped directly with SwapAlarmKey. No step can fail, so the result is true on
    /// every path.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean ActivateAlarmBlock(AlarmBlock* a, void* SPadP, System.UInt32 SPadLen)
    {
        System.Boolean c;
        if (*((System.SByte*)a + 308) == 0)
        {
            SwapAlarmKey((SsiAlarmKey*)((System.SByte*)a + 312 + 32));
            *((System.SByte*)a + 308) = 1;
            c = true;
        }
        else
        {
            c = true;
        }
        return c;
    }
    
    /// <summary>
    /// When active, it swaps the key back with SwapAlarmKeyReverse and clears the flag. When not
    /// active, it still applies SwapAlarmKey and leaves the flag as it is. Both helpers make the
    /// same three calls, so either branch rewrites the same three words.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean DeactivateAlarmBlock(AlarmBlock* a, void* SPadP, System.UInt32 SPadLen)
    {
        System.Boolean c;
        if (*((System.SByte*)a + 308) == 1)
        {
            SwapAlarmKeyReverse((SsiAlarmKey*)((System.SByte*)a + 312 + 32));
            *((System.SByte*)a + 308) = 0;
            c = true;
        }
        else
        {
            SwapAlarmKey((SsiAlarmKey*)((System.SByte*)a + 312 + 32));
            c = true;
        }
        return c;
    }
    
    /// <summary>
    /// Returns the alarm key area at offset 344, the address that the activate and deactivate calls
    /// above swap in place.
    /// </summary>
    internal static unsafe System.Byte* GetAlarmBlockBuffer(AlarmBlock* a)
    {
        System.Byte* c = (System.Byte*)((System.SByte*)a + 344);
        return c;
    }
    
    /// <summary>
    /// The size is the fixed value 24; the image passed in is not read.
    /// </summary>
    internal static unsafe System.UInt32 GetSmallImageSize(SmallImageBlock.Image* a)
    {
        System.UInt32 c = 24;
        return c;
    }
    
    /// <summary>
    /// Rewrites the executable header that sits 32 bytes into the image. It swaps a 64-bit field at
    /// the header's start, then 32-bit fields at +8 and +12, covering 16 bytes (image offsets 32 to
    /// 47). It has no failing path and returns true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean SwapImageHeader3(ImageBlock.Image* a)
    {
        CConExecuteImage* c;
        c = (CConExecuteImage*)((System.SByte*)a + 32);
        SgfByteSwap((System.UInt64*)c);
        SgfByteSwap((System.UInt32*)((System.SByte*)c + 8));
        SgfByteSwap((System.UInt32*)((System.SByte*)c + 12));
        System.Boolean d = true;
        return d;
    }
    
    /// <summary>
    /// Makes the same three SgfByteSwap calls on the same offsets as SwapImageHeader3, so the two
    /// functions have the same effect. DeactivateImageBlock calls this one on its active path.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean SwapImageHeaderCopy(ImageBlock.Image* a)
    {
        CConExecuteImage* c;
        c = (CConExecuteImage*)((System.SByte*)a + 32);
        SgfByteSwap((System.UInt64*)c);
        SgfByteSwap((System.UInt32*)((System.SByte*)c + 8));
        SgfByteSwap((System.UInt32*)((System.SByte*)c + 12));
        System.Boolean d = true;
        return d;
    }
    
    /// <summary>
    /// Fixed value 16, equal to the 8 + 4 + 4 header bytes SwapImageHeader3 covers.
    /// </summary>
    internal static unsafe System.UInt32 GetImageHeaderSize(ImageBlock.Image* a)
    {
        System.UInt32 c = 16;
        return c;
    }
    
    /// <summary>
    /// Fixed value 12, independent of the image passed in. The alarm key swap helpers touch three
    /// 32-bit words, which also total 12 bytes.
    /// </summary>
    internal static unsafe System.UInt32 GetAlarmImageSize(AlarmBlock.Image* a)
    {
        System.UInt32 c = 12;
        return c;
    }
    
    /// <summary>
    /// Each Release...Response helper below follows one pattern. The response object lives 12 bytes
    /// past the pointer given. Its type-specific routine is run on that address first, and only
    /// afterwards is the same address handed to ReturnPoolObj, so the object is still in place
    /// while that routine uses it.
    /// </summary>
    internal static unsafe void ReleaseMessageResponse(CSsiRspTx_Message* a)
    {
        rru((CSsiRspTx_Message*)((System.SByte*)a + 12));
        ReturnPoolObj((CSgfPoolObj*)((System.SByte*)a + 12));
    }
    
    internal static unsafe void ReleaseFileResponse(CSsiRspTx_GetFile* a)
    {
        rsa((CSsiRspTx_GetFile*)((System.SByte*)a + 12));
        ReturnPoolObj((CSgfPoolObj*)((System.SByte*)a + 12));
    }
    
    internal static unsafe void ReleaseAlarmResponse(CSsiRspTx_GetAlarm* a)
    {
        rrw((CSsiRspTx_GetAlarm*)((System.SByte*)a + 12));
        ReturnPoolObj((CSgfPoolObj*)((System.SByte*)a + 12));
    }
    
    internal static unsafe void ReleaseUidResponse(CSsiRspTx_Uid* a)
    {
        rry((CSsiRspTx_Uid*)((System.SByte*)a + 12));
        ReturnPoolObj((CSgfPoolObj*)((System.SByte*)a + 12));
    }
    
    internal static unsafe void ReleaseGetKeyResponse(CSsiRspTx_CCon_GetKey* a)
    {
        rsh((CSsiRspTx_CCon_GetKey*)((System.SByte*)a + 12));
        ReturnPoolObj((CSgfPoolObj*)((System.SByte*)a + 12));
    }
    
    internal static unsafe void ReleaseBackupResponse(CSsiRspTx_BackupConfirm* a)
    {
        rsn((CSsiRspTx_BackupConfirm*)((System.SByte*)a + 12));
        ReturnPoolObj((CSgfPoolObj*)((System.SByte*)a + 12));
    }
    
    internal static unsafe void ReleaseCryptResponse(CSsiRspTx_Crypt* a)
    {
        rse((CSsiRspTx_Crypt*)((System.SByte*)a + 12));
        ReturnPoolObj((CSgfPoolObj*)((System.SByte*)a + 12));
    }
    
    internal static unsafe void ReleaseCompIndexResponse(CSsiRspTx_GetCompIndex* a)
    {
        rsj((CSsiRspTx_GetCompIndex*)((System.SByte*)a + 12));
        ReturnPoolObj((CSgfPoolObj*)((System.SByte*)a + 12));
    }
    
    internal static unsafe void ReleaseCompatibilityResponse(CSsiRspTx_GetCompatibilityNumber* a)
    {
        rsl((CSsiRspTx_GetCompatibilityNumber*)((System.SByte*)a + 12));
        ReturnPoolObj((CSgfPoolObj*)((System.SByte*)a + 12));
    }
    
    internal static unsafe void ReleaseSysDevConfigResponse(CSsiRspTx_GetSysDevConfig* a)
    {
        rso((CSsiRspTx_GetSysDevConfig*)((System.SByte*)a + 12));
        ReturnPoolObj((CSgfPoolObj*)((System.SByte*)a + 12));
    }
    
    internal static unsafe void ReleaseUserGroupResponse(CSsiRspTx_VerifyUserGroup* a)
    {
        rsq((CSsiRspTx_VerifyUserGroup*)((System.SByte*)a + 12));
        ReturnPoolObj((CSgfPoolObj*)((System.SByte*)a + 12));
    }
    
    /// <summary>
    /// The slot holds the summary's address as a 32-bit integer. Like every pointer slot in this
    /// file, it is read through Int32, which works only while addresses fit in 32 bits.
    /// </summary>
    internal static unsafe CSsiAlarmSummary* GetAlarmSummaryPtr(AlarmSummarySlot* a)
    {
        CSsiAlarmSummary* c = (CSsiAlarmSummary*)(*(System.Int32*)a);
        return c;
    }
    
    /// <summary>
    /// For swapped blocks, the payload at 344 (312 + 32) is one 64-bit value. The flag at 308 goes
    /// from 0 to 1 after the swap, and an already active block is left alone.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean ActivateSwappedBlock(SwappedBlock* a, void* SPadP, System.UInt32 SPadLen)
    {
        System.Boolean c;
        if (*((System.SByte*)a + 308) == 0)
        {
            SgfByteSwap((System.UInt64*)((System.SByte*)a + 312 + 32));
            *((System.SByte*)a + 308) = 1;
            c = true;
        }
        else
        {
            c = true;
        }
        return c;
    }
    
    /// <summary>
    /// Both branches apply the same 64-bit SgfByteSwap to offset 344. Only the active branch clears
    /// the flag, so calling this on an inactive block changes the payload while the flag stays 0.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean DeactivateSwappedBlock(SwappedBlock* a, void* SPadP, System.UInt32 SPadLen)
    {
        System.Boolean c;
        if (*((System.SByte*)a + 308) == 1)
        {
            SgfByteSwap((System.UInt64*)((System.SByte*)a + 312 + 32));
            *((System.SByte*)a + 308) = 0;
            c = true;
        }
        else
        {
            SgfByteSwap((System.UInt64*)((System.SByte*)a + 312 + 32));
            c = true;
        }
        return c;
    }
    
    internal static unsafe System.Byte* GetSwappedBlockBuffer(SwappedBlock* a)
    {
        System.Byte* c = (System.Byte*)((System.SByte*)a + 344);
        return c;
    }
    
    /// <summary>
    /// Word blocks hold one 32-bit value at offset 344. Activation swaps it once and sets the flag
    /// at 308 to 1.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean ActivateWordBlock(WordBlock* a, void* SPadP, System.UInt32 SPadLen)
    {
        System.Boolean c;
        if (*((System.SByte*)a + 308) == 0)
        {
            SgfByteSwap((System.UInt32*)((System.SByte*)a + 312 + 32));
            *((System.SByte*)a + 308) = 1;
            c = true;
        }
        else
        {
            c = true;
        }
        return c;
    }
    
    /// <summary>
    /// As with the other Deactivate functions, the value at 344 is swapped on both paths. The flag
    /// at 308 is cleared only when it was 1.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean DeactivateWordBlock(WordBlock* a, void* SPadP, System.UInt32 SPadLen)
    {
        System.Boolean c;
        if (*((System.SByte*)a + 308) == 1)
        {
            SgfByteSwap((System.UInt32*)((System.SByte*)a + 312 + 32));
            *((System.SByte*)a + 308) = 0;
            c = true;
        }
        else
        {
            SgfByteSwap((System.UInt32*)((System.SByte*)a + 312 + 32));
            c = true;
        }
        return c;
    }
    
    internal static unsafe System.Byte* GetWordBlockBuffer(WordBlock* a)
    {
        System.Byte* c = (System.Byte*)((System.SByte*)a + 344);
        return c;
    }
    
    /// <summary>
    /// Same code as ActivateWordBlock on a different block type: one 32-bit swap at offset 344,
    /// guarded by the flag at 308.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean ActivateDwordBlock(DwordBlock* a, void* SPadP, System.UInt32 SPadLen)
    {
        System.Boolean c;
        if (*((System.SByte*)a + 308) == 0)
        {
            SgfByteSwap((System.UInt32*)((System.SByte*)a + 312 + 32));
            *((System.SByte*)a + 308) = 1;
            c = true;
        }
        else
        {
            c = true;
        }
        return c;
    }
    
    /// <summary>
    /// Same code as DeactivateWordBlock, applied to dword blocks.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean DeactivateDwordBlock(DwordBlock* a, void* SPadP, System.UInt32 SPadLen)
    {
        System.Boolean c;
        if (*((System.SByte*)a + 308) == 1)
        {
            SgfByteSwap((System.UInt32*)((System.SByte*)a + 312 + 32));
            *((System.SByte*)a + 308) = 0;
            c = true;
        }
        else
        {
            SgfByteSwap((System.UInt32*)((System.SByte*)a + 312 + 32));
            c = true;
        }
        return c;
    }
    
    internal static unsafe System.Byte* GetDwordBlockBuffer(DwordBlock* a)
    {
        System.Byte* c = (System.Byte*)((System.SByte*)a + 344);
        return c;
    }
    
    /// <summary>
    /// When the flag at 308 is 0, the system device configuration at offset 344 is swapped field by
    /// field with SwapSysDevConfig, and then the flag is set.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean ActivateSysDevConfigBlock(SysDevConfigBlock* a, void* SPadP, System.UInt32 SPadLen)
    {
        System.Boolean c;
        if (*((System.SByte*)a + 308) == 0)
        {
            SwapSysDevConfig((SsiSysDevConfig*)((System.SByte*)a + 312 + 32));
            *((System.SByte*)a + 308) = 1;
            c = true;
        }
        else
        {
            c = true;
        }
        return c;
    }
    
    /// <summary>
    /// The active path uses SwapSysDevConfigReverse and clears the flag; the inactive path uses
    /// SwapSysDevConfig and keeps the flag. The two helpers make identical calls, so the payload
    /// bytes change the same way on both paths.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean DeactivateSysDevConfigBlock(SysDevConfigBlock* a, void* SPadP, System.UInt32 SPadLen)
    {
        System.Boolean c;
        if (*((System.SByte*)a + 308) == 1)
        {
            SwapSysDevConfigReverse((SsiSysDevConfig*)((System.SByte*)a + 312 + 32));
            *((System.SByte*)a + 308) = 0;
            c = true;
        }
        else
        {
            SwapSysDevConfig((SsiSysDevConfig*)((System.SByte*)a + 312 + 32));
            c = true;
        }
        return c;
    }
    
    internal static unsafe System.Byte* GetSysDevConfigBuffer(SysDevConfigBlock* a)
    {
        System.Byte* c = (System.Byte*)((System.SByte*)a + 344);
        return c;
    }
    
    /// <summary>
    /// Short blocks use a 32-bit SgfByteSwap at offset 344, the same as word and dword blocks.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean ActivateShortBlock(ShortBlock* a, void* SPadP, System.UInt32 SPadLen)
    {
        System.Boolean c;
        if (*((System.SByte*)a + 308) == 0)
        {
            SgfByteSwap((System.UInt32*)((System.SByte*)a + 312 + 32));
            *((System.SByte*)a + 308) = 1;
            c = true;
        }
        else
        {
            c = true;
        }
        return c;
    }
    
    /// <summary>
    /// Same code as DeactivateWordBlock, applied to short blocks.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean DeactivateShortBlock(ShortBlock* a, void* SPadP, System.UInt32 SPadLen)
    {
        System.Boolean c;
        if (*((System.SByte*)a + 308) == 1)
        {
            SgfByteSwap((System.UInt32*)((System.SByte*)a + 312 + 32));
            *((System.SByte*)a + 308) = 0;
            c = true;
        }
        else
        {
            SgfByteSwap((System.UInt32*)((System.SByte*)a + 312 + 32));
            c = true;
        }
        return c;
    }
    
    /// <summary>
    /// All five Get...Buffer functions in this file return offset 344, the start of the area that
    /// their block's Activate and Deactivate functions rewrite.
    /// </summary>
    internal static unsafe System.Byte* GetShortBlockBuffer(ShortBlock* a)
    {
        System.Byte* c = (System.Byte*)((System.SByte*)a + 344);
        return c;
    }
    
    /// <summary>
    /// 8 bytes, the width of the single 64-bit value the swapped-block functions rewrite.
    /// </summary>
    internal static unsafe System.UInt32 GetSwappedBlockSize(SwappedBlock.Image* a)
    {
        System.UInt32 c = 8;
        return c;
    }
    
    /// <summary>
    /// These fixed sizes (4 here, and also for dword and short blocks) equal the width of the
    /// single 32-bit value those blocks swap.
    /// </summary>
    internal static unsafe System.UInt32 GetWordBlockSize(WordBlock.Image* a)
    {
        System.UInt32 c = 4;
        return c;
    }
    
    internal static unsafe System.UInt32 GetDwordBlockSize(DwordBlock.Image* a)
    {
        System.UInt32 c = 4;
        return c;
    }
    
    /// <summary>
    /// 24 is a fixed value. SwapSysDevConfig rewrites only the first 16 bytes: four 32-bit words at
    /// 0, 4, 8 and 12.
    /// </summary>
    internal static unsafe System.UInt32 GetSysDevConfigSize(SysDevConfigBlock.Image* a)
    {
        System.UInt32 c = 24;
        return c;
    }
    
    internal static unsafe System.UInt32 GetShortBlockSize(ShortBlock.Image* a)
    {
        System.UInt32 c = 4;
        return c;
    }
    
    /// <summary>
    /// Computes a 4-byte header plus one 28-byte record per alarm, the same layout
    /// SwapAndValidateAlarmSummary walks. For example, 3 alarms give 3 * 28 + 4 = 88. The
    /// arithmetic is unsigned 32-bit and unchecked, so a count above 153,391,689 wraps around.
    /// </summary>
    internal static System.UInt32 ComputeAlarmSummarySize(System.UInt32 AlarmCount)
    {
        System.UInt32 a = AlarmCount * 28 + 4;
        return a;
    }
    
    /// <summary>
    /// Converts a received alarm summary in place and checks it against the buffer size OdaSize. If
    /// count * 28 + 4 exceeds OdaSize, it returns false with the count already swapped and the
    /// records untouched. Otherwise every record is converted and it returns true. A count of zero
    /// needs only 4 bytes and converts no records.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean SwapAndValidateAlarmSummary(SsiAlarmSummary* a, System.UInt32 OdaSize)
    {
        System.Int32 c;
        System.Boolean d;
        System.UInt16 e;
        // The 16-bit count at offset 0 is swapped before anything else, so both the size check and
        // the loop use the converted count. For example, 0x0300 becomes 0x0003: the low byte moves
        // up and the high byte moves down.
        e = *((System.UInt16*)a);
        *((System.Int16*)a) = (System.Int16)((e & 255) << 8 | (e & 65280) / 256);
        // With the count at most 65535, the result is at most 1,834,984, so this Int32 arithmetic
        // cannot overflow before the cast.
        if ((System.UInt32)((*((System.UInt16*)a))*28 + 4) > OdaSize)
        {
            d = false;
        }
        else
        {
            for (c = 0; c != *((System.UInt16*)a); c = c + 1)
            {
                // Record c starts at 4 + c * 28; for c = 2 that is offset 60.
                SwapAlarmRecord((SsiAlarm*)((System.SByte*)a + 4 + c*28));
            }
            d = true;
        }
        return d;
    }
    
    /// <summary>
    /// Works in the reverse direction of SwapAndValidateAlarmSummary. The records are converted
    /// first, while the count at offset 0 is still in the form the loop needs, and the count is
    /// swapped last. Swapping the count first would make the loop run over the wrong number of
    /// records. No size check is done here.
    /// </summary>
    internal static unsafe void SwapAlarmSummary(SsiAlarmSummary* a)
    {
        System.Int32 c;
        System.UInt16 d;
        for (c = 0; c != *((System.UInt16*)a); c = c + 1)
        {
            SwapAlarmRecordKeyFirst((SsiAlarm*)((System.SByte*)a + 4 + c*28));
        }
        d = *((System.UInt16*)a);
        *((System.Int16*)a) = (System.Int16)((d & 255) << 8 | (d & 65280) / 256);
    }
    
    /// <summary>
    /// Swaps the three 32-bit words of an alarm key, at offsets 0, 8 and 4. SwapAlarmKey below
    /// makes the same calls in the same order.
    /// </summary>
    internal static unsafe void SwapAlarmKeyReverse(SsiAlarmKey* a)
    {
        SgfByteSwap((System.UInt32*)a);
        SgfByteSwap((System.UInt32*)((System.SByte*)a + 8));
        SgfByteSwap((System.UInt32*)((System.SByte*)a + 4));
    }
    
    internal static unsafe void SwapAlarmKey(SsiAlarmKey* a)
    {
        SgfByteSwap((System.UInt32*)a);
        SgfByteSwap((System.UInt32*)((System.SByte*)a + 8));
        SgfByteSwap((System.UInt32*)((System.SByte*)a + 4));
    }
    
    /// <summary>
    /// An alarm record is 28 bytes. This swaps the key words at 0, 4 and 8, then the 32-bit words
    /// at 16, 20 and 24. Bytes 12 to 15 are left as they are.
    /// </summary>
    internal static unsafe void SwapAlarmRecord(SsiAlarm* a)
    {
        SwapAlarmKeyReverse((SsiAlarmKey*)a);
        SgfByteSwap((System.UInt32*)((System.SByte*)a + 16));
        SgfByteSwap((System.UInt32*)((System.SByte*)a + 20));
        SgfByteSwap((System.UInt32*)((System.SByte*)a + 24));
    }
    
    /// <summary>
    /// Uses the same record layout as SwapAlarmRecord. The only difference is which key helper is
    /// called, and both helpers make identical calls.
    /// </summary>
    internal static unsafe void SwapAlarmRecordKeyFirst(SsiAlarm* a)
    {
        SwapAlarmKey((SsiAlarmKey*)a);
        SgfByteSwap((System.UInt32*)((System.SByte*)a + 16));
        SgfByteSwap((System.UInt32*)((System.SByte*)a + 20));
        SgfByteSwap((System.UInt32*)((System.SByte*)a + 24));
    }
    
    /// <summary>
    /// Swaps four consecutive 32-bit words at offsets 0 to 12. SwapSysDevConfig is identical.
    /// </summary>
    internal static unsafe void SwapSysDevConfigReverse(SsiSysDevConfig* a)
    {
        SgfByteSwap((System.UInt32*)a);
        SgfByteSwap((System.UInt32*)((System.SByte*)a + 4));
        SgfByteSwap((System.UInt32*)((System.SByte*)a + 8));
        SgfByteSwap((System.UInt32*)((System.SByte*)a + 12));
    }
    
    internal static unsafe void SwapSysDevConfig(SsiSysDevConfig* a)
    {
        SgfByteSwap((System.UInt32*)a);
        SgfByteSwap((System.UInt32*)((System.SByte*)a + 4));
        SgfByteSwap((System.UInt32*)((System.SByte*)a + 8));
        SgfByteSwap((System.UInt32*)((System.SByte*)a + 12));
    }
    
    /// <summary>
    /// Fixed value 68; GetMaxMessageSize also ends at 68.
    /// </summary>
    internal static unsafe System.UInt32 GetStringAndValueSize(SgfPduImage_StringAndValue* a)
    {
        System.UInt32 c = 68;
        return c;
    }
    
    /// <summary>
    /// Looks up a module name among the 32 names SsiModuleName returns for indexes 0 to 31,
    /// ignoring case via _stricmp. The first matching index is returned, so if two indexes share a
    /// name the lower one wins. No match gives 0xFFFFFFFF.
    /// </summary>
    internal static unsafe System.UInt32 SsiModuleID(System.SByte* ModNameP)
    {
        System.UInt32 a;
        for (a = 0; a != 32; a = a + 1)
        {
            System.SByte* d;
            d = SsiModuleName(a);
            if (_stricmp(ModNameP, d) == 0)
            {
                return a;
            }
        }
        return 0xFFFFFFFF;
    }
    
    /// <summary>
    /// An ID is valid when its bit is set in the fixed mask. For IDs 0 to 31 the test uses bit
    /// number ID of the mask; ID 0, for example, tests the lowest bit.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static System.Boolean SsiValidModuleID(System.UInt32 ID)
    {
        System.Boolean a;
        System.Int32 d;
        if ((1 << (System.Int32)ID & -2147221505) != 0)
        {
            d = 1;
        }
        else
        {
            d = 0;
        }
        a = d != 0;
        return a;
    }
    
    /// <summary>
    /// Passes the arguments straight to vsprintf and returns its count of characters written.
    /// </summary>
    internal static unsafe System.Int32 __insecure_vsprintf(System.SByte* _Dest, System.SByte* _Format, System.SByte* _ArgList)
    {
        System.Int32 a;
        a = (System.Int32)vsprintf(_Dest, _Format, _ArgList);
        return a;
    }
    
    /// <summary>
    /// _Dest points at a slot that holds the destination address as a 32-bit integer. The formatted
    /// text goes to that address, not to the slot.
    /// </summary>
    internal static unsafe System.Int32 FormatIntoBuffer(System.SByte** _Dest, System.SByte* _Format, System.SByte* _ArgList)
    {
        System.Int32 a;
        a = (System.Int32)vsprintf((System.SByte*)(*(System.Int32*)_Dest), _Format, _ArgList);
        return a;
    }
    
    /// <summary>
    /// Reads the 32-bit value at byte offset 188 (Int32 index 47) and returns it as unsigned.
    /// </summary>
    internal static unsafe System.UInt32 GetTickerCount(CSgfTicker* a)
    {
        System.UInt32 c = (System.UInt32)(*((System.Int32*)a + 47));
        return c;
    }
    
    /// <summary>
    /// Copies at most 8 characters of NameP into the 8-byte name with SgfStrNCpy and returns the
    /// name for chaining.
    /// </summary>
    internal static unsafe CTriTask.ClientName* SetClientName(CTriTask.ClientName* a, System.SByte* NameP)
    {
        SgfStrNCpy((System.SByte*)a, NameP, 8);
        return a;
    }
    
    /// <summary>
    /// Copies all 8 bytes, including any after a terminator, so the two names then compare equal
    /// under IsClientNameLess.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe CTriTask.ClientName* CopyClientName(CTriTask.ClientName* a, CTriTask.ClientName* n)
    {
        memcpy((void*)a, (void*)n, 8);
        return a;
    }
    
    /// <summary>
    /// Orders names by memcmp over all 8 bytes, so the comparison is bytewise and case-sensitive,
    /// and bytes past a terminator count too. It returns true only when a sorts strictly before n;
    /// equal names give false in both directions.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean IsClientNameLess(CTriTask.ClientName* a, CTriTask.ClientName* n)
    {
        System.Int32 d;
        if (0 > memcmp((void*)a, (void*)n, 8))
        {
            d = 1;
        }
        else
        {
            d = 0;
        }
        System.Boolean c = d != 0;
        return c;
    }
    
    /// <summary>
    /// Atomically raises the counter at byte offset 66596 of the task; ReleaseTaskRef lowers the
    /// same counter.
    /// </summary>
    internal static unsafe void AddTaskRef(CTriTask* a)
    {
        InterlockedIncrement((System.Int32*)((System.SByte*)a + 66596));
    }
    
    internal static unsafe void ReleaseTaskRef(CTriTask* a)
    {
        InterlockedDecrement((System.Int32*)((System.SByte*)a + 66596));
    }
    
    /// <summary>
    /// Stores Max at byte offset 176 (Int32 index 44).
    /// </summary>
    internal static unsafe void SetWheelMax(CTriReqWheel* a, System.UInt32 Max)
    {
        *((System.Int32*)a + 44) = (System.Int32)Max;
    }
    
    /// <summary>
    /// Runs tbj on the handler first, then returns the pooled part at offset 84 with ReturnPoolObj.
    /// </summary>
    internal static unsafe void ReleaseMcHandler(CTriMcHandler* a)
    {
        tbj((CTriMcHandler*)a);
        ReturnPoolObj((CSgfPoolObj*)((System.SByte*)a + 84));
    }
    
    /// <summary>
    /// The command holds its target as a 32-bit value at byte offset 20 (Int32 index 5), which is
    /// passed on to sac. ExecuteDisconnect reads the same offset.
    /// </summary>
    internal static unsafe void ExecuteConnect(CTriEndpoint.CCmd_Connect* a)
    {
        sac(*((System.Int32*)a + 5));
    }
    
    internal static unsafe void ExecuteDisconnect(CCmd_Disconnect* a)
    {
        sab(*((System.Int32*)a + 5));
    }
    
    /// <summary>
    /// Offset 20 holds the endpoint's address as an integer, and the address string starts at
    /// offset 24. SetEndpointAddress does the work.
    /// </summary>
    internal static unsafe void ExecuteBind(CTriEndpoint.CCmd_Bind* a)
    {
        SetEndpointAddress((CTriEndpoint*)(*((System.Int32*)a + 5)), (System.SByte*)((System.SByte*)a + 24));
    }
    
    internal static unsafe void ReleaseXactResponse(CXactRsp* a)
    {
        sfy((TriResponseReceiver*)a);
    }
    
    /// <summary>
    /// Checks a login against the endpoint. The ID at offset 144 is compared ignoring case, and the
    /// password at offset 176 is compared exactly. Either mismatch gives the same nonzero code, so
    /// the caller cannot tell which one failed. A matching login is still refused with a second
    /// code when the value at byte offset 240 (Int32 index 60) is greater than Type. Zero means
    /// accepted. These are the fields that SetClientId and SetClientPassword fill.
    /// </summary>
    internal static unsafe System.UInt32 ValidateCredentials(CTriEndpoint* a, System.SByte* IdP, System.SByte* PwP, TriTransportType Type)
    {
        System.UInt32 c;
        if (_stricmp(IdP, (System.SByte*)((System.SByte*)a + 144)) != 0)
        {
            c = 1091568131;
        }
        else if (strcmp(PwP, (System.SByte*)((System.SByte*)a + 176)) != 0)
        {
            c = 1091568131;
        }
        else if (*((System.Int32*)a + 60) > (System.Int32)Type)
        {
            c = 1091567882;
        }
        else
        {
            c = 0;
        }
        return c;
    }
    
    /// <summary>
    /// Drops one reference from the counter at offset 96, the same counter the Assign and Copy
    /// handle functions raise. Only the call that brings it to exactly zero passes the endpoint to
    /// sqh together with _TriPP_TaskP; any other result does nothing more.
    /// </summary>
    internal static unsafe void ReleaseEndpoint(CTriEndpoint* a)
    {
        System.Int32 c;
        if (InterlockedDecrement((System.Int32*)((System.SByte*)a + 96)) != 0)
        {
            c = 1;
        }
        else
        {
            c = 0;
        }
        if ((System.Byte)c == 0)
        {
            sqh(_TriPP_TaskP, a);
        }
    }
    
    internal static unsafe void ClearEndpointLinks(CTriEndpoint* a)
    {
    }
    
    internal static unsafe void ClearEndpointCache(CTriEndpoint* a)
    {
    }
    
    /// <summary>
    /// The value at byte offset 140 (Int32 index 35) is used only when it is nonzero; when it is
    /// zero, the address is ignored.
    /// </summary>
    internal static unsafe void SetEndpointAddress(CTriEndpoint* a, System.SByte* AddressP)
    {
        if (*((System.Int32*)a + 35) != 0)
        {
            rxi(*((System.Int32*)a + 35), AddressP);
        }
    }
    
    /// <summary>
    /// Takes the largest of the five constants, starting from 0, so the result is always 68.
    /// </summary>
    internal static System.UInt32 GetMaxMessageSize()
    {
        System.UInt32 a = 0;
        if (68 > a)
        {
            a = 68;
        }
        if (44 > a)
        {
            a = 44;
        }
        if (36 > a)
        {
            a = 36;
        }
        if (36 > a)
        {
            a = 36;
        }
        if (36 > a)
        {
            a = 36;
        }
        System.UInt32 c = a;
        return c;
    }
    
    /// <summary>
    /// Copies the whole URI to offset 284 and copies up to 32 characters from the start of the URI
    /// structure into the text field at 208. Once both are stored, it calls ryu on the client
    /// viewed as an endpoint.
    /// </summary>
    internal static unsafe void SetClientUri(CTriClient* a, TriConnectUri* UriP)
    {
        CopyFrom((TriConnectUri*)((System.SByte*)a + 284), UriP);
        SgfStrNCpy((System.SByte*)((System.SByte*)a + 208), (System.SByte*)UriP, 32);
        ryu((CTriEndpoint*)a);
    }
    
    /// <summary>
    /// Writes the 32-byte ID field at offset 144, the one ValidateCredentials compares. As in
    /// SetClientUri, ryu runs after the field is written.
    /// </summary>
    internal static unsafe void SetClientId(CTriClient* a, System.SByte* IdP)
    {
        SgfStrNCpy((System.SByte*)((System.SByte*)a + 144), IdP, 32);
        ryu((CTriEndpoint*)a);
    }
    
    /// <summary>
    /// Writes the 32-byte password field at 176, right after the ID field (144 + 32). Unlike the
    /// URI and ID setters, it does not call ryu.
    /// </summary>
    internal static unsafe void SetClientPassword(CTriClient* a, System.SByte* PwP)
    {
        SgfStrNCpy((System.SByte*)((System.SByte*)a + 176), PwP, 32);
    }
    
    /// <summary>
    /// Stores the URI, ID and password in that order, then returns whatever rzz reports for the
    /// client.
    /// </summary>
    internal static unsafe System.UInt32 ConfigureClient(CTriClient* a, TriConnectUri* UriP, System.SByte* AcctID, System.SByte* AcctPW)
    {
        System.UInt32 c;
        SetClientUri(a, UriP);
        SetClientId(a, AcctID);
        SetClientPassword(a, AcctPW);
        c = rzz(a);
        return c;
    }
    
    /// <summary>
    /// Returns true when the handle's stored pointer differs from pT, and false when it equals pT.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean IsLoggerAttached(LoggerHandle* a, CSgfLogger* pT)
    {
        System.Int32 d;
        if (!(*((System.Int32*)a) == (System.Int32)pT))
        {
            d = 1;
        }
        else
        {
            d = 0;
        }
        System.Boolean c = d != 0;
        return c;
    }
    
    internal static unsafe SharedHandle* ResetPointerSlot(SharedHandle* a)
    {
        *((System.Int32*)a) = 0;
        return a;
    }
    
    internal static unsafe RefCountedHandle* ResetServerHandle(RefCountedHandle* a)
    {
        *((System.Int32*)a) = 0;
        return a;
    }
    
    /// <summary>
    /// Stores pT and, when it is not null, raises the reference count at offset 96 of the object it
    /// points to. ReleaseServerHandle later lowers that count through ReleaseEndpoint, which treats
    /// the server as an endpoint.
    /// </summary>
    internal static unsafe RefCountedHandle* AssignServerHandle(RefCountedHandle* a, CTriServer* pT)
    {
        *((System.Int32*)a) = (System.Int32)pT;
        if (*((System.Int32*)a) != 0)
        {
            InterlockedIncrement((System.Int32*)((*((System.Int32*)a)) + 96));
        }
        return a;
    }
    
    /// <summary>
    /// Copies the pointer from P and adds one reference for the new holder, so each handle needs
    /// its own release.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe RefCountedHandle* CopyServerHandle(RefCountedHandle* a, RefCountedHandle* P)
    {
        *((System.Int32*)a) = *((System.Int32*)P);
        if (*((System.Int32*)a) != 0)
        {
            InterlockedIncrement((System.Int32*)((*((System.Int32*)a)) + 96));
        }
        return a;
    }
    
    /// <summary>
    /// A null handle does nothing. Otherwise one reference is given back through ReleaseEndpoint;
    /// the slot keeps its value.
    /// </summary>
    internal static unsafe void ReleaseServerHandle(RefCountedHandle* a)
    {
        if (*((System.Int32*)a) != 0)
        {
            ReleaseEndpoint((CTriEndpoint*)(*((System.Int32*)a)));
        }
    }
    
    internal static unsafe CTriServer* GetServerPointer(RefCountedHandle* a)
    {
        CTriServer* c = (CTriServer*)(*(System.Int32*)a);
        return c;
    }
    
    internal static unsafe RefCountedToken* ResetClientHandle(RefCountedToken* a)
    {
        *((System.Int32*)a) = 0;
        return a;
    }
    
    /// <summary>
    /// Follows the same protocol as AssignServerHandle, for clients: the counter is at offset 96,
    /// and it is released through ReleaseEndpoint.
    /// </summary>
    internal static unsafe RefCountedToken* AssignClientHandle(RefCountedToken* a, CTriClient* pT)
    {
        *((System.Int32*)a) = (System.Int32)pT;
        if (*((System.Int32*)a) != 0)
        {
            InterlockedIncrement((System.Int32*)((*((System.Int32*)a)) + 96));
        }
        return a;
    }
    
    /// <summary>
    /// Each copy adds one reference, which must be matched by one ReleaseClientHandle call.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe RefCountedToken* CopyClientHandle(RefCountedToken* a, RefCountedToken* P)
    {
        *((System.Int32*)a) = *((System.Int32*)P);
        if (*((System.Int32*)a) != 0)
        {
            InterlockedIncrement((System.Int32*)((*((System.Int32*)a)) + 96));
        }
        return a;
    }
    
    internal static unsafe void ReleaseClientHandle(RefCountedToken* a)
    {
        if (*((System.Int32*)a) != 0)
        {
            ReleaseEndpoint((CTriEndpoint*)(*((System.Int32*)a)));
        }
    }
    
    internal static unsafe CTriClient* GetClientPointer(RefCountedToken* a)
    {
        CTriClient* c = (CTriClient*)(*(System.Int32*)a);
        return c;
    }
    
    /// <summary>
    /// Both iterator assignments forward to mes on the shared iterator base and return the target.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.IteratorBase* AssignIteratorBase(std.IteratorBase* a, std.IteratorBase* c)
    {
        mes((std._Iterator_base*)a, (std._Iterator_base*)c);
        return a;
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.ConstIteratorBase* AssignConstIteratorBase(std.ConstIteratorBase* a, std.ConstIteratorBase* c)
    {
        mes((std._Iterator_base*)a, (std._Iterator_base*)c);
        return a;
    }
    
    /// <summary>
    /// Copies the stored value and, if it is nonzero, passes it to tfg.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ResourceHandle* CopyHandleRef(ResourceHandle* a, ResourceHandle* P)
    {
        *((System.Int32*)a) = *((System.Int32*)P);
        if (*((System.Int32*)a) != 0)
        {
            tfg(*((System.Int32*)a));
        }
        return a;
    }
    
    /// <summary>
    /// Copies nothing; the target is returned unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.ChannelHandle* AssignEmptyTag(std.ChannelHandle* a, std.ChannelHandle* c)
    {
        return a;
    }
    
    /// <summary>
    /// The accessors below share one tree node layout: left link at 0, parent at 4, right at 8, an
    /// 8-byte ClientName at 12, a color byte at 20 and an is-nil byte at 21. This one returns the
    /// address of the is-nil byte.
    /// </summary>
    internal static unsafe System.SByte* GetNodeIsNilPtr(std.TreeNodes._Node* _Pnode)
    {
        System.SByte* a = (System.SByte*)(_Pnode) + 21;
        return a;
    }
    
    internal static unsafe CTriTask.ClientName* GetNodeValuePtr(std.TreeNodes._Node* _Pnode)
    {
        CTriTask.ClientName* a = (CTriTask.ClientName*)((System.SByte*)_Pnode + 12);
        return a;
    }
    
    internal static unsafe std.TreeNodes._Node** GetNodeLeftPtr(std.TreeNodes._Node* _Pnode)
    {
        std.TreeNodes._Node** a = (std.TreeNodes._Node**)_Pnode;
        return a;
    }
    
    internal static unsafe std.TreeNodes._Node** GetNodeRightPtr(std.TreeNodes._Node* _Pnode)
    {
        std.TreeNodes._Node** a = (std.TreeNodes._Node**)((System.SByte*)_Pnode + 8);
        return a;
    }
    
    /// <summary>
    /// The tree keeps its head node's address at offset 20. This returns the address of the head's
    /// parent link (head + 4). GetRootLinkPtr returns the head's left link (head + 0), and
    /// GetLastNodeLinkPtr returns its right link (head + 8).
    /// </summary>
    internal static unsafe std.TreeNodes._Node** GetHeadNodeLinkPtr(std.TreeSet* a)
    {
        std.TreeNodes._Node** c = (std.TreeNodes._Node**)(*((System.Int32*)((System.SByte*)a + 20)) + 4);
        return c;
    }
    
    internal static unsafe CTriTask.ClientName* IdentityClientName(CTriTask.ClientName* _Val)
    {
        CTriTask.ClientName* a = _Val;
        return a;
    }
    
    /// <summary>
    /// Advances through IncrementTreeIterator, which takes a const_iterator, and returns the same
    /// iterator.
    /// </summary>
    internal static unsafe std.TreeSet.iterator* AdvanceIteratorStep(std.TreeSet.iterator* a)
    {
        IncrementTreeIterator((std.TreeSet.const_iterator*)a);
        std.TreeSet.iterator* c = a;
        return c;
    }
    
    /// <summary>
    /// Returns true when sbp does not report the two iterators as equal.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean IsIteratorNotEqual(std.TreeSet.const_iterator* a, std.TreeSet.const_iterator* _Right)
    {
        System.Int32 d;
        if (!sbp(a, _Right))
        {
            d = 1;
        }
        else
        {
            d = 0;
        }
        System.Boolean c = d != 0;
        return c;
    }
    
    /// <summary>
    /// The current node pointer is stored at offset 8 of the iterator.
    /// </summary>
    internal static unsafe std.TreeNodes._Node* GetIteratorNode(std.TreeSet.const_iterator* a)
    {
        std.TreeNodes._Node* c = *((std.TreeNodes._Node**)((System.SByte*)a + 8));
        return c;
    }
    
    internal static unsafe System.SByte* GetNodeColorFlagPtr(std.TreeNodes._Node* _Pnode)
    {
        System.SByte* a = (System.SByte*)(_Pnode) + 20;
        return a;
    }
    
    internal static unsafe std.TreeNodes._Node** GetNodeParentPtr(std.TreeNodes._Node* _Pnode)
    {
        std.TreeNodes._Node** a = (std.TreeNodes._Node**)((System.SByte*)_Pnode + 4);
        return a;
    }
    
    internal static unsafe CTriTask.ClientName* GetNodeKeyPtr(std.TreeNodes._Node* _Pnode)
    {
        CTriTask.ClientName* a = (CTriTask.ClientName*)((System.SByte*)_Pnode + 12);
        return a;
    }
    
    /// <summary>
    /// The constant is above zero, so the clamp to at least 1 never applies and the result is
    /// always 536870911. GetMaxNodeCount works the same way.
    /// </summary>
    internal static unsafe System.UInt32 GetMaxSize(std.TreeSet* a)
    {
        System.UInt32 c = 536870911;
        System.UInt32 e;
        if (0 < c)
        {
            e = c;
        }
        else
        {
            e = 1;
        }
        System.UInt32 d = e;
        return d;
    }
    
    /// <summary>
    /// Frees a subtree. On each pass it destroys the right subtree recursively, reads the left
    /// link, then deletes the current node and moves left. Both links are read before delete, since
    /// the node's memory is gone afterwards. The loop stops at a node whose is-nil byte (offset 21)
    /// is set, so a nil node is never deleted here. Recursion depth grows only with the right links
    /// along a path.
    /// </summary>
    internal static unsafe void DestroySubtree(std.TreeSet* a, std.TreeNodes._Node* _Rootnode)
    {
        std.TreeNodes._Node* c = _Rootnode;
        while (*((System.SByte*)c + 21) == 0)
        {
            DestroySubtree(a, *((std.TreeNodes._Node**)((System.SByte*)c + 8)));
            c = *((std.TreeNodes._Node**)c);
            delete((void*)_Rootnode);
            _Rootnode = c;
        }
    }
    
    internal static unsafe std.TreeNodes._Node** GetRootLinkPtr(std.TreeSet* a)
    {
        std.TreeNodes._Node** c = (std.TreeNodes._Node**)(*((System.Int32*)((System.SByte*)a + 20)));
        return c;
    }
    
    internal static unsafe std.TreeNodes._Node** GetLastNodeLinkPtr(std.TreeSet* a)
    {
        std.TreeNodes._Node** c = (std.TreeNodes._Node**)(*((System.Int32*)((System.SByte*)a + 20)) + 8);
        return c;
    }
    
    /// <summary>
    /// Frees one node with delete; the count argument is not read.
    /// </summary>
    internal static unsafe void DeallocateNode(std.NodeAllocator* a, std.TreeNodes._Node* _Ptr, System.UInt32 __unnamed001)
    {
        delete((void*)_Ptr);
    }
    
    internal static unsafe void DestroyNodeNoOp(std.NodeAllocator* a, std.TreeNodes._Node* _Ptr)
    {
    }
    
    /// <summary>
    /// Steps forward in place and returns the same iterator. DecrementConstIterator below steps
    /// back in the same way.
    /// </summary>
    internal static unsafe std.TreeSet.const_iterator* AdvanceConstIterator2(std.TreeSet.const_iterator* a)
    {
        IncrementTreeIterator(a);
        std.TreeSet.const_iterator* c = a;
        return c;
    }
    
    internal static unsafe std.TreeSet.const_iterator* DecrementConstIterator(std.TreeSet.const_iterator* a)
    {
        DecrementTreeIterator(a);
        std.TreeSet.const_iterator* c = a;
        return c;
    }
    
    /// <summary>
    /// Sets both 32-bit words of the iterator base to zero.
    /// </summary>
    internal static unsafe std.IteratorBase* ResetIteratorBase(std.IteratorBase* a)
    {
        *((System.Int32*)a) = 0;
        *((System.Int32*)a + 1) = 0;
        return a;
    }
    
    internal static unsafe std.ConstIteratorBase* ResetConstIteratorBase(std.ConstIteratorBase* a)
    {
        *((System.Int32*)a) = 0;
        *((System.Int32*)a + 1) = 0;
        return a;
    }
    
    internal static unsafe System.UInt32 GetMaxNodeCount(std.SessionHandle* a)
    {
        System.UInt32 c = 536870911;
        System.UInt32 e;
        if (0 < c)
        {
            e = c;
        }
        else
        {
            e = 1;
        }
        System.UInt32 d = e;
        return d;
    }
    
    /// <summary>
    /// Gets storage for _Count nodes from sex, passing 0 as its second argument.
    /// </summary>
    internal static unsafe std.TreeNodes._Node* AllocateNodes(std.NodeAllocator* a, System.UInt32 _Count)
    {
        std.TreeNodes._Node* c = sex(_Count, 0);
        return c;
    }
    
    /// <summary>
    /// Fills a new node: the three links, the 8-byte value copied with memcpy to offset 12, and the
    /// color byte at 20 from _Carg. It clears the is-nil byte at 21, so DestroySubtree treats every
    /// node built here as a real node.
    /// </summary>
    internal static unsafe std.TreeNodes._Node* InitNode(std.TreeNodes._Node* a, std.TreeNodes._Node* _Larg, std.TreeNodes._Node* _Parg, std.TreeNodes._Node* _Rarg, CTriTask.ClientName* _Val, System.SByte _Carg)
    {
        *((std.TreeNodes._Node**)a) = _Larg;
        *((std.TreeNodes._Node**)a + 1) = _Parg;
        *((std.TreeNodes._Node**)a + 2) = _Rarg;
        memcpy((void*)((std.TreeNodes._Node**)a + 3), (void*)_Val, 8);
        *((System.SByte*)a + 20) = _Carg;
        *((System.SByte*)a + 21) = 0;
        return a;
    }
    
    /// <summary>
    /// All four string initializers share one layout: word 0 holds the allocator, and words 1 to 4
    /// start at zero before the content is set. A null allocator is replaced by
    /// GetDefaultAllocator. Here sdq is then called with len and c.
    /// </summary>
    internal static unsafe AnsiString* InitStringWithFill(AnsiString* a, System.UInt32 len, System.SByte c, ACE_Allocator* the_allocator)
    {
        ACE_Allocator* d;
        if (the_allocator != null)
        {
            d = the_allocator;
        }
        else
        {
            d = GetDefaultAllocator();
        }
        *((System.Int32*)a) = (System.Int32)d;
        *((System.Int32*)a + 1) = 0;
        *((System.Int32*)a + 2) = 0;
        *((System.Int32*)a + 3) = 0;
        *((System.Int32*)a + 4) = 0;
        sdq(a, len, c);
        return a;
    }
    
    /// <summary>
    /// Copies from s. It uses s's allocator when that is set and the default allocator otherwise,
    /// then passes s's buffer (word 3) and length (word 1) to scu with release 1.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe AnsiString* CopyStringInit(AnsiString* a, AnsiString* s)
    {
        ACE_Allocator* c;
        if (*((System.Int32*)s) != 0)
        {
            c = *((ACE_Allocator**)s);
        }
        else
        {
            c = GetDefaultAllocator();
        }
        *((System.Int32*)a) = (System.Int32)c;
        *((System.Int32*)a + 1) = 0;
        *((System.Int32*)a + 2) = 0;
        *((System.Int32*)a + 3) = 0;
        *((System.Int32*)a + 4) = 0;
        scu(a, *((System.SByte**)s + 3), (System.UInt32)(*((System.Int32*)s + 1)), 1);
        return a;
    }
    
    /// <summary>
    /// Does the same setup, then passes the caller's buffer, length and release flag to scu
    /// unchanged.
    /// </summary>
    internal static unsafe AnsiString* InitStringFromBuffer(AnsiString* a, System.SByte* s, System.UInt32 len, ACE_Allocator* the_allocator, System.Int32 release)
    {
        ACE_Allocator* c;
        if (the_allocator != null)
        {
            c = the_allocator;
        }
        else
        {
            c = GetDefaultAllocator();
        }
        *((System.Int32*)a) = (System.Int32)c;
        *((System.Int32*)a + 1) = 0;
        *((System.Int32*)a + 2) = 0;
        *((System.Int32*)a + 3) = 0;
        *((System.Int32*)a + 4) = 0;
        scu(a, s, len, release);
        return a;
    }
    
    /// <summary>
    /// Does the same setup, then passes the C string and the release flag to AssignRaw.
    /// </summary>
    internal static unsafe AnsiString* InitStringFromCStr(AnsiString* a, System.SByte* s, ACE_Allocator* the_allocator, System.Int32 release)
    {
        ACE_Allocator* c;
        if (the_allocator != null)
        {
            c = the_allocator;
        }
        else
        {
            c = GetDefaultAllocator();
        }
        *((System.Int32*)a) = (System.Int32)c;
        *((System.Int32*)a + 1) = 0;
        *((System.Int32*)a + 2) = 0;
        *((System.Int32*)a + 3) = 0;
        *((System.Int32*)a + 4) = 0;
        AssignRaw(a, s, release);
        return a;
    }
    
    /// <summary>
    /// Returns the address that lies slot bytes past the buffer pointer kept in word 3.
    /// GetStringSlotCopy computes the same address.
    /// </summary>
    internal static unsafe System.SByte* GetStringSlot(AnsiString* a, System.UInt32 slot)
    {
        System.SByte* c = *((System.SByte**)a + 3) + slot;
        return c;
    }
    
    internal static unsafe System.SByte* GetStringSlotCopy(AnsiString* a, System.UInt32 slot)
    {
        System.SByte* c = *((System.SByte**)a + 3) + slot;
        return c;
    }
}
