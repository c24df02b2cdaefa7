/*
 * Converts the fixed-layout headers of many record kinds between two byte arrangements, and
 * records which arrangement each record is in with a one-byte state at offset 308. Every record
 * kind here uses the same layout: the state byte at 308, an embedded image starting at 312, and a
 * payload pointer at 344, which is image offset 32, the same bytes most of the swap routines
 * rewrite. Each kind has an Enable routine that rewrites bytes only when the state is 0 and then
 * sets it to 1, a Disable routine that acts when the state is 1 and then sets it to 0, and an
 * accessor that returns the payload address. The image-gate kinds hand the work to header helpers
 * at the end of the file and keep the state unchanged when a helper returns false. The other kinds
 * swap inline, or only flip the state, and always return true.
 */
using System;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    /// <summary>
    /// Puts an ImageRecordA into the swapped state through SwapImageHeader. A second call once the
    /// state byte is 1 rewrites nothing and still returns true, so repeated enables are idempotent.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnableImageGateA(ImageRecordA* record, void* SPadP, uint SPadLen)
    {
        bool result;
        // Offset 308 is read as an unsigned byte but written below as sbyte. Only 0 and 1 are ever
        // written, so both views agree. Any nonzero value counts as already enabled: with a state
        // of 2 nothing is swapped and the result is true.
        if ((*(byte*)((nint)record + 308) == 0))
        {
            // The helper gets the image address (record + 312), not the record base, so its own
            // offsets 32 and 40 are relative to the image, that is, absolute 344 and 352.
            if (SwapImageHeader((ImageRecordA.Image*)((nint)record + 312)))
            {
                *(sbyte*)((nint)record + 308) = 1;
                // The state is set only after the helper succeeds. If the helper returns false,
                // the state stays at 0 and the record still reads as unswapped.
                result = true;
            }
            else
            {
                // Passes the helper's failure to the caller with the state untouched.
                // SwapImageHeader as written always returns true.
                result = false;
            }
        }
        else
        {
            // The record is already in state 1, or in some other nonzero state, so it is left as
            // it is and reported as success.
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Returns an ImageRecordA from state 1 to state 0 through UnswapImageHeader. That helper
    /// repeats the steps of SwapImageHeader, and its 16-bit byte exchange undoes itself when
    /// applied twice.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool DisableImageGateA(ImageRecordA* record, void* SPadP, uint SPadLen)
    {
        bool result;
        // Only a state of exactly 1 triggers the reverse swap. A record in state 0 comes back as
        // true with no bytes changed, so disabling a record that was never enabled does no harm.
        if ((*(byte*)((nint)record + 308) == 1))
        {
            // Same image address as the enable path, so both directions work on the same key and
            // 16-bit field.
            if (UnswapImageHeader((ImageRecordA.Image*)((nint)record + 312)))
            {
                *(sbyte*)((nint)record + 308) = 0;
                // The state is cleared only after the helper reports success, mirroring the enable
                // path.
                result = true;
            }
            else
            {
                result = false;
            }
        }
        else
        {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// 344 equals 312 + 32, so this points at the image's key bytes, which the header helpers swap.
    /// What a caller reads here depends on whether the state byte is 0 or 1.
    /// </summary>
    internal static byte* GetImageRecordAPayload(ImageRecordA* record)
    {
        byte* payload = (byte*)((nint)record + 344);
        return payload;
    }

    /// <summary>
    /// Same gate as EnableImageGateA for ImageRecordB, with SwapImageHeaderForRecordB doing the
    /// work. The state moves from 0 to 1 only when that helper returns true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnableImageGateB(ImageRecordB* record, void* SPadP, uint SPadLen)
    {
        bool result;
        if ((*(byte*)((nint)record + 308) == 0))
        {
            // SwapImageHeaderForRecordB rewrites the key at image offset 32 and the 16-bit field
            // at image offset 40, and always returns true.
            if (SwapImageHeaderForRecordB((ImageRecordB.Image*)((nint)record + 312)))
            {
                *(sbyte*)((nint)record + 308) = 1;
                result = true;
            }
            else
            {
                result = false;
            }
        }
        else
        {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Reverse gate for ImageRecordB. It uses SwapImageHeader2 for the way back, not the enable
    /// helper, and clears the state only when that call returns true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool DisableImageGateB(ImageRecordB* record, void* SPadP, uint SPadLen)
    {
        bool result;
        if ((*(byte*)((nint)record + 308) == 1))
        {
            // A false result here leaves the state at 1, so the record still counts as swapped.
            if (SwapImageHeader2((ImageRecordB.Image*)((nint)record + 312)))
            {
                *(sbyte*)((nint)record + 308) = 0;
                result = true;
            }
            else
            {
                result = false;
            }
        }
        else
        {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Same 344 offset as every other accessor, because the state byte and image sit at the same
    /// positions in each record kind.
    /// </summary>
    internal static byte* GetImageRecordBPayload(ImageRecordB* record)
    {
        byte* payload = (byte*)((nint)record + 344);
        return payload;
    }

    /// <summary>
    /// Swaps the message key of a KeyRecordA inline. There is no failure path, so the result is
    /// always true, and the state goes from 0 to 1 only on the first call.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnableKeySwapA(KeyRecordA* record, void* SPadP, uint SPadLen)
    {
        bool result;
        if ((*(byte*)((nint)record + 308) == 0))
        {
            // 312 + 32 is absolute offset 344, the address GetKeyRecordAPayload returns. The
            // payload therefore shows the key in whichever arrangement the state byte records.
            CmiMessageKey* key = (CmiMessageKey*)((nint)record + 312 + 32);
            SgfByteSwap((uint*)key);
            // The second 32-bit word starts at key + 4, so eight bytes in total are passed to
            // SgfByteSwap (offsets 344 to 351).
            SgfByteSwap((uint*)((nint)key + 4));
            *(sbyte*)((nint)record + 308) = 1;
            result = true;
        }
        else
        {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// In state 1, applies the same two SgfByteSwap calls as the enable path and clears the state.
    /// The result is true in every branch.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool DisableKeySwapA(KeyRecordA* record, void* SPadP, uint SPadLen)
    {
        bool result;
        CmiMessageKey* key;
        if ((*(byte*)((nint)record + 308) == 1))
        {
            // Same address as the enable path, 344, so the words are swapped back where they were
            // swapped.
            CmiMessageKey* enabledKey = (CmiMessageKey*)((nint)record + 312 + 32);
            SgfByteSwap((uint*)enabledKey);
            SgfByteSwap((uint*)((nint)enabledKey + 4));
            *(sbyte*)((nint)record + 308) = 0;
            result = true;
        }
        else
        {
            key = (CmiMessageKey*)((nint)record + 312 + 32);
            SgfByteSwap((uint*)key);
            SgfByteSwap((uint*)((nint)key + 4));
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Points at the key bytes that EnableKeySwapA and DisableKeySwapA rewrite.
    /// </summary>
    internal static byte* GetKeyRecordAPayload(KeyRecordA* record)
    {
        byte* payload = (byte*)((nint)record + 344);
        return payload;
    }

    /// <summary>
    /// CompactImage records use the same offsets as KeyRecordA: the state at 308 and an eight-byte
    /// key at 344 handled as two 32-bit words.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnableKeySwapB(CompactImage* record, void* SPadP, uint SPadLen)
    {
        bool result;
        if ((*(byte*)((nint)record + 308) == 0))
        {
            CmiMessageKey* key = (CmiMessageKey*)((nint)record + 312 + 32);
            SgfByteSwap((uint*)key);
            SgfByteSwap((uint*)((nint)key + 4));
            *(sbyte*)((nint)record + 308) = 1;
            result = true;
        }
        else
        {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Clears state 1 after the same pair of SgfByteSwap calls on the key at 344. Always returns
    /// true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool DisableKeySwapB(CompactImage* record, void* SPadP, uint SPadLen)
    {
        bool result;
        CmiMessageKey* key;
        if ((*(byte*)((nint)record + 308) == 1))
        {
            CmiMessageKey* enabledKey = (CmiMessageKey*)((nint)record + 312 + 32);
            SgfByteSwap((uint*)enabledKey);
            SgfByteSwap((uint*)((nint)enabledKey + 4));
            *(sbyte*)((nint)record + 308) = 0;
            result = true;
        }
        else
        {
            key = (CmiMessageKey*)((nint)record + 312 + 32);
            SgfByteSwap((uint*)key);
            SgfByteSwap((uint*)((nint)key + 4));
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Returns offset 344 inside the CompactImage, the start of the swapped key.
    /// </summary>
    internal static byte* GetKeyRecordBPayload(CompactImage* record)
    {
        byte* payload = (byte*)((nint)record + 344);
        return payload;
    }

    /// <summary>
    /// Inline key swap for KeyRecordC, with the same 308, 344 and 348 offsets as the other key
    /// records. Returns true whether or not it swapped.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnableKeySwapC(KeyRecordC* record, void* SPadP, uint SPadLen)
    {
        bool result;
        if ((*(byte*)((nint)record + 308) == 0))
        {
            CmiMessageKey* key = (CmiMessageKey*)((nint)record + 312 + 32);
            SgfByteSwap((uint*)key);
            SgfByteSwap((uint*)((nint)key + 4));
            *(sbyte*)((nint)record + 308) = 1;
            result = true;
        }
        else
        {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Reverse key swap for KeyRecordC. State 1 triggers the two word swaps and is then cleared to
    /// 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool DisableKeySwapC(KeyRecordC* record, void* SPadP, uint SPadLen)
    {
        bool result;
        CmiMessageKey* key;
        if ((*(byte*)((nint)record + 308) == 1))
        {
            CmiMessageKey* enabledKey = (CmiMessageKey*)((nint)record + 312 + 32);
            SgfByteSwap((uint*)enabledKey);
            SgfByteSwap((uint*)((nint)enabledKey + 4));
            *(sbyte*)((nint)record + 308) = 0;
            result = true;
        }
        else
        {
            key = (CmiMessageKey*)((nint)record + 312 + 32);
            SgfByteSwap((uint*)key);
            SgfByteSwap((uint*)((nint)key + 4));
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Same fixed payload offset as the other records in this file.
    /// </summary>
    internal static byte* GetKeyRecordCPayload(KeyRecordC* record)
    {
        byte* payload = (byte*)((nint)record + 344);
        return payload;
    }

    /// <summary>
    /// Inline key swap for KeyRecordD. The state byte prevents a second swap on repeated calls.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnableKeySwapD(KeyRecordD* record, void* SPadP, uint SPadLen)
    {
        bool result;
        if ((*(byte*)((nint)record + 308) == 0))
        {
            CmiMessageKey* key = (CmiMessageKey*)((nint)record + 312 + 32);
            SgfByteSwap((uint*)key);
            SgfByteSwap((uint*)((nint)key + 4));
            *(sbyte*)((nint)record + 308) = 1;
            result = true;
        }
        else
        {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Reverse key swap for KeyRecordD, with the same offsets and the same always-true result.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool DisableKeySwapD(KeyRecordD* record, void* SPadP, uint SPadLen)
    {
        bool result;
        CmiMessageKey* key;
        if ((*(byte*)((nint)record + 308) == 1))
        {
            CmiMessageKey* enabledKey = (CmiMessageKey*)((nint)record + 312 + 32);
            SgfByteSwap((uint*)enabledKey);
            SgfByteSwap((uint*)((nint)enabledKey + 4));
            *(sbyte*)((nint)record + 308) = 0;
            result = true;
        }
        else
        {
            key = (CmiMessageKey*)((nint)record + 312 + 32);
            SgfByteSwap((uint*)key);
            SgfByteSwap((uint*)((nint)key + 4));
            result = true;
        }
        return result;
    }

    internal static byte* GetKeyRecordDPayload(KeyRecordD* record)
    {
        byte* payload = (byte*)((nint)record + 344);
        return payload;
    }

    /// <summary>
    /// Inline key swap for ExtendedBlockImage records: the two 32-bit words at 344 and 348, then
    /// the state is set to 1.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnableKeySwapE(ExtendedBlockImage* record, void* SPadP, uint SPadLen)
    {
        bool result;
        if ((*(byte*)((nint)record + 308) == 0))
        {
            CmiMessageKey* key = (CmiMessageKey*)((nint)record + 312 + 32);
            SgfByteSwap((uint*)key);
            SgfByteSwap((uint*)((nint)key + 4));
            *(sbyte*)((nint)record + 308) = 1;
            result = true;
        }
        else
        {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// In state 1, swaps the key words at 344 and 348 and clears the state. Any other state returns
    /// true with both the key bytes and the state unchanged.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool DisableKeySwapE(ExtendedBlockImage* record, void* SPadP, uint SPadLen)
    {
        bool result;
        if ((*(byte*)((nint)record + 308) == 1))
        {
            CmiMessageKey* key = (CmiMessageKey*)((nint)record + 312 + 32);
            SgfByteSwap((uint*)key);
            SgfByteSwap((uint*)((nint)key + 4));
            *(sbyte*)((nint)record + 308) = 0;
            result = true;
        }
        else
        {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Payload offset 344, the key that the E routines swap.
    /// </summary>
    internal static byte* GetKeyRecordEPayload(ExtendedBlockImage* record)
    {
        byte* payload = (byte*)((nint)record + 344);
        return payload;
    }

    /// <summary>
    /// Inline key swap for KeyRecordF. It works only when the state is 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnableKeySwapF(KeyRecordF* record, void* SPadP, uint SPadLen)
    {
        bool result;
        if ((*(byte*)((nint)record + 308) == 0))
        {
            CmiMessageKey* key = (CmiMessageKey*)((nint)record + 312 + 32);
            SgfByteSwap((uint*)key);
            SgfByteSwap((uint*)((nint)key + 4));
            *(sbyte*)((nint)record + 308) = 1;
            result = true;
        }
        else
        {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Reverse swap for KeyRecordF. A record not in state 1 is left exactly as it is.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool DisableKeySwapF(KeyRecordF* record, void* SPadP, uint SPadLen)
    {
        bool result;
        if ((*(byte*)((nint)record + 308) == 1))
        {
            CmiMessageKey* key = (CmiMessageKey*)((nint)record + 312 + 32);
            SgfByteSwap((uint*)key);
            SgfByteSwap((uint*)((nint)key + 4));
            *(sbyte*)((nint)record + 308) = 0;
            result = true;
        }
        else
        {
            result = true;
        }
        return result;
    }

    internal static byte* GetKeyRecordFPayload(KeyRecordF* record)
    {
        byte* payload = (byte*)((nint)record + 344);
        return payload;
    }

    /// <summary>
    /// Image gate for DataRecord. SwapDataRecordHeader rewrites the image at 312, and the state
    /// moves to 1 only if it returns true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnableImageGateC(DataRecord* record, void* SPadP, uint SPadLen)
    {
        bool result;
        if ((*(byte*)((nint)record + 308) == 0))
        {
            if (SwapDataRecordHeader((DataRecord.Image*)((nint)record + 312)))
            {
                *(sbyte*)((nint)record + 308) = 1;
                result = true;
            }
            else
            {
                result = false;
            }
        }
        else
        {
            result = true;
        }
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool DisableImageGateC(DataRecord* record, void* SPadP, uint SPadLen)
    {
        bool result;
        if ((*(byte*)((nint)record + 308) == 1))
        {
            // The way back uses a different helper, SwapControlRecordHeader, on the same image
            // address. The state is cleared only when it succeeds.
            if (SwapControlRecordHeader((DataRecord.Image*)((nint)record + 312)))
            {
                *(sbyte*)((nint)record + 308) = 0;
                result = true;
            }
            else
            {
                result = false;
            }
        }
        else
        {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Returns the DataRecord payload at 344, inside the image that the C helpers rewrite.
    /// </summary>
    internal static byte* GetImageRecordCPayload(DataRecord* record)
    {
        byte* payload = (byte*)((nint)record + 344);
        return payload;
    }

    /// <summary>
    /// Image gate for ImageRecordD, built on SwapStatusHeader. A false return leaves the state at 0
    /// and is passed to the caller.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnableImageGateD(ImageRecordD* record, void* SPadP, uint SPadLen)
    {
        bool result;
        if ((*(byte*)((nint)record + 308) == 0))
        {
            if (SwapStatusHeader((ImageRecordD.Image*)((nint)record + 312)))
            {
                *(sbyte*)((nint)record + 308) = 1;
                result = true;
            }
            else
            {
                result = false;
            }
        }
        else
        {
            result = true;
        }
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool DisableImageGateD(ImageRecordD* record, void* SPadP, uint SPadLen)
    {
        bool result;
        if ((*(byte*)((nint)record + 308) == 1))
        {
            // The disable path uses SwapAckHeader instead. The state stays at 1 if that call
            // returns false.
            if (SwapAckHeader((ImageRecordD.Image*)((nint)record + 312)))
            {
                *(sbyte*)((nint)record + 308) = 0;
                result = true;
            }
            else
            {
                result = false;
            }
        }
        else
        {
            result = true;
        }
        return result;
    }

    internal static byte* GetImageRecordDPayload(ImageRecordD* record)
    {
        byte* payload = (byte*)((nint)record + 344);
        return payload;
    }

    /// <summary>
    /// Inline key swap for DescriptorRecord, using the same two-word layout at 344 as the other key
    /// records.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnableKeySwapG(DescriptorRecord* record, void* SPadP, uint SPadLen)
    {
        bool result;
        if ((*(byte*)((nint)record + 308) == 0))
        {
            CmiMessageKey* key = (CmiMessageKey*)((nint)record + 312 + 32);
            SgfByteSwap((uint*)key);
            SgfByteSwap((uint*)((nint)key + 4));
            *(sbyte*)((nint)record + 308) = 1;
            result = true;
        }
        else
        {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Reverse key swap for DescriptorRecord. It changes bytes only when the state is 1.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool DisableKeySwapG(DescriptorRecord* record, void* SPadP, uint SPadLen)
    {
        bool result;
        if ((*(byte*)((nint)record + 308) == 1))
        {
            CmiMessageKey* key = (CmiMessageKey*)((nint)record + 312 + 32);
            SgfByteSwap((uint*)key);
            SgfByteSwap((uint*)((nint)key + 4));
            *(sbyte*)((nint)record + 308) = 0;
            result = true;
        }
        else
        {
            result = true;
        }
        return result;
    }

    internal static byte* GetKeyRecordGPayload(DescriptorRecord* record)
    {
        byte* payload = (byte*)((nint)record + 344);
        return payload;
    }

    /// <summary>
    /// Handles a message head rather than a bare key. The first 32-bit word at 344 goes to
    /// SgfByteSwap, and the part from 348 onward goes to ncy as a CmiMsgInfo.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnableMessageSwapA(IndexRecord* record, void* SPadP, uint SPadLen)
    {
        bool result;
        if ((*(byte*)((nint)record + 308) == 0))
        {
            CmiMsgHead* head = (CmiMsgHead*)((nint)record + 312 + 32);
            SgfByteSwap((uint*)head);
            // head + 4 is absolute offset 348, so the info handed to ncy starts right after the
            // word swapped on the line above.
            ncy((CmiMsgInfo*)((nint)head + 4));
            *(sbyte*)((nint)record + 308) = 1;
            result = true;
        }
        else
        {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// In state 1, swaps the head word at 344 and passes the info at 348 to ncz rather than ncy,
    /// then clears the state.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool DisableMessageSwapA(IndexRecord* record, void* SPadP, uint SPadLen)
    {
        bool result;
        CmiMsgHead* head;
        if ((*(byte*)((nint)record + 308) == 1))
        {
            CmiMsgHead* enabledHead = (CmiMsgHead*)((nint)record + 312 + 32);
            SgfByteSwap((uint*)enabledHead);
            // The info at 348 goes to ncz here, while the enable path uses ncy.
            ncz((CmiMsgInfo*)((nint)enabledHead + 4));
            *(sbyte*)((nint)record + 308) = 0;
            result = true;
        }
        else
        {
            head = (CmiMsgHead*)((nint)record + 312 + 32);
            SgfByteSwap((uint*)head);
            ncy((CmiMsgInfo*)((nint)head + 4));
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Payload 344 is the start of the CmiMsgHead that the message routines rewrite.
    /// </summary>
    internal static byte* GetMessageRecordAPayload(IndexRecord* record)
    {
        byte* payload = (byte*)((nint)record + 344);
        return payload;
    }

    /// <summary>
    /// Same message-head handling for IndexEntry2: SgfByteSwap on the word at 344, then ncy on the
    /// info at 348, guarded by state 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnableMessageSwapB(IndexEntry2* record, void* SPadP, uint SPadLen)
    {
        bool result;
        if ((*(byte*)((nint)record + 308) == 0))
        {
            CmiMsgHead* head = (CmiMsgHead*)((nint)record + 312 + 32);
            SgfByteSwap((uint*)head);
            ncy((CmiMsgInfo*)((nint)head + 4));
            *(sbyte*)((nint)record + 308) = 1;
            result = true;
        }
        else
        {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// In state 1, swaps the head word and uses ncz on the info, then clears the state to 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool DisableMessageSwapB(IndexEntry2* record, void* SPadP, uint SPadLen)
    {
        bool result;
        CmiMsgHead* head;
        if ((*(byte*)((nint)record + 308) == 1))
        {
            CmiMsgHead* enabledHead = (CmiMsgHead*)((nint)record + 312 + 32);
            SgfByteSwap((uint*)enabledHead);
            ncz((CmiMsgInfo*)((nint)enabledHead + 4));
            *(sbyte*)((nint)record + 308) = 0;
            result = true;
        }
        else
        {
            head = (CmiMsgHead*)((nint)record + 312 + 32);
            SgfByteSwap((uint*)head);
            ncy((CmiMsgInfo*)((nint)head + 4));
            result = true;
        }
        return result;
    }

    internal static byte* GetMessageRecordBPayload(IndexEntry2* record)
    {
        byte* payload = (byte*)((nint)record + 344);
        return payload;
    }

    /// <summary>
    /// Message-head enable for MessageRecordC, with the same offsets and call order as the A and B
    /// variants.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnableMessageSwapC(MessageRecordC* record, void* SPadP, uint SPadLen)
    {
        bool result;
        if ((*(byte*)((nint)record + 308) == 0))
        {
            CmiMsgHead* head = (CmiMsgHead*)((nint)record + 312 + 32);
            SgfByteSwap((uint*)head);
            ncy((CmiMsgInfo*)((nint)head + 4));
            *(sbyte*)((nint)record + 308) = 1;
            result = true;
        }
        else
        {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Message-head disable for MessageRecordC. State 1 leads to SgfByteSwap and then ncz, and the
    /// state is cleared.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool DisableMessageSwapC(MessageRecordC* record, void* SPadP, uint SPadLen)
    {
        bool result;
        CmiMsgHead* head;
        if ((*(byte*)((nint)record + 308) == 1))
        {
            CmiMsgHead* enabledHead = (CmiMsgHead*)((nint)record + 312 + 32);
            SgfByteSwap((uint*)enabledHead);
            ncz((CmiMsgInfo*)((nint)enabledHead + 4));
            *(sbyte*)((nint)record + 308) = 0;
            result = true;
        }
        else
        {
            head = (CmiMsgHead*)((nint)record + 312 + 32);
            SgfByteSwap((uint*)head);
            ncy((CmiMsgInfo*)((nint)head + 4));
            result = true;
        }
        return result;
    }

    internal static byte* GetMessageRecordCPayload(MessageRecordC* record)
    {
        byte* payload = (byte*)((nint)record + 344);
        return payload;
    }

    /// <summary>
    /// Only flips the state byte from 0 to 1. No bytes of the image are rewritten, so the payload
    /// reads the same in both states.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnableFlagToggleA(BufferRecord* record, void* SPadP, uint SPadLen)
    {
        bool result;
        if ((*(byte*)((nint)record + 308) == 0))
        {
            *(sbyte*)((nint)record + 308) = 1;
            result = true;
        }
        else
        {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Clears the state from 1 to 0 and never touches the payload. Always returns true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool DisableFlagToggleA(BufferRecord* record, void* SPadP, uint SPadLen)
    {
        bool result;
        if ((*(byte*)((nint)record + 308) == 1))
        {
            *(sbyte*)((nint)record + 308) = 0;
            result = true;
        }
        else
        {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// With no swapping for this kind, the payload at 344 is the same bytes whatever the state.
    /// </summary>
    internal static byte* GetFlagRecordAPayload(BufferRecord* record)
    {
        byte* payload = (byte*)((nint)record + 344);
        return payload;
    }

    /// <summary>
    /// Passes the address at 344 to ndh as a CmiServiceLevel, then sets the state to 1. There is no
    /// failure path.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnableServiceLevelSwap(NameRecord* record, void* SPadP, uint SPadLen)
    {
        bool result;
        if ((*(byte*)((nint)record + 308) == 0))
        {
            ndh((CmiServiceLevel*)((nint)record + 312 + 32));
            *(sbyte*)((nint)record + 308) = 1;
            result = true;
        }
        else
        {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// In state 1, calls ndi on the service level at 344 and clears the state.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool DisableServiceLevelSwap(NameRecord* record, void* SPadP, uint SPadLen)
    {
        bool result;
        if ((*(byte*)((nint)record + 308) == 1))
        {
            ndi((CmiServiceLevel*)((nint)record + 312 + 32));
            *(sbyte*)((nint)record + 308) = 0;
            result = true;
        }
        else
        {
            ndh((CmiServiceLevel*)((nint)record + 312 + 32));
            result = true;
        }
        return result;
    }

    /// <summary>
    /// The service level that ndh and ndi receive starts at this payload address.
    /// </summary>
    internal static byte* GetServiceRecordPayload(NameRecord* record)
    {
        byte* payload = (byte*)((nint)record + 344);
        return payload;
    }

    /// <summary>
    /// Inline key swap for KeyRecordH, the usual pair of 32-bit words at 344 and 348.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnableKeySwapH(KeyRecordH* record, void* SPadP, uint SPadLen)
    {
        bool result;
        if ((*(byte*)((nint)record + 308) == 0))
        {
            CmiMessageKey* key = (CmiMessageKey*)((nint)record + 312 + 32);
            SgfByteSwap((uint*)key);
            SgfByteSwap((uint*)((nint)key + 4));
            *(sbyte*)((nint)record + 308) = 1;
            result = true;
        }
        else
        {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Reverse key swap for KeyRecordH. Nothing changes unless the state is exactly 1.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool DisableKeySwapH(KeyRecordH* record, void* SPadP, uint SPadLen)
    {
        bool result;
        if ((*(byte*)((nint)record + 308) == 1))
        {
            CmiMessageKey* key = (CmiMessageKey*)((nint)record + 312 + 32);
            SgfByteSwap((uint*)key);
            SgfByteSwap((uint*)((nint)key + 4));
            *(sbyte*)((nint)record + 308) = 0;
            result = true;
        }
        else
        {
            result = true;
        }
        return result;
    }

    internal static byte* GetKeyRecordHPayload(KeyRecordH* record)
    {
        byte* payload = (byte*)((nint)record + 344);
        return payload;
    }

    /// <summary>
    /// Image gate for ImageRecordE built on SwapRequestHeader. The state becomes 1 only when the
    /// helper returns true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnableImageGateE(ImageRecordE* record, void* SPadP, uint SPadLen)
    {
        bool result;
        if ((*(byte*)((nint)record + 308) == 0))
        {
            if (SwapRequestHeader((ImageRecordE.Image*)((nint)record + 312)))
            {
                *(sbyte*)((nint)record + 308) = 1;
                result = true;
            }
            else
            {
                result = false;
            }
        }
        else
        {
            result = true;
        }
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool DisableImageGateE(ImageRecordE* record, void* SPadP, uint SPadLen)
    {
        bool result;
        if ((*(byte*)((nint)record + 308) == 1))
        {
            // Reverse direction through SwapResponseHeader. A false result keeps the state at 1
            // and is returned to the caller.
            if (SwapResponseHeader((ImageRecordE.Image*)((nint)record + 312)))
            {
                *(sbyte*)((nint)record + 308) = 0;
                result = true;
            }
            else
            {
                result = false;
            }
        }
        else
        {
            result = true;
        }
        return result;
    }

    internal static byte* GetImageRecordEPayload(ImageRecordE* record)
    {
        byte* payload = (byte*)((nint)record + 344);
        return payload;
    }

    /// <summary>
    /// Swaps a single 32-bit word at 344 rather than a pair, so only bytes 344 to 347 are touched.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnableSingleSwap(RequestBlock* record, void* SPadP, uint SPadLen)
    {
        bool result;
        if ((*(byte*)((nint)record + 308) == 0))
        {
            SgfByteSwap((uint*)((nint)record + 312 + 32));
            *(sbyte*)((nint)record + 308) = 1;
            result = true;
        }
        else
        {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// In state 1, swaps the one word at 344 and clears the state to 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool DisableSingleSwap(RequestBlock* record, void* SPadP, uint SPadLen)
    {
        bool result;
        if ((*(byte*)((nint)record + 308) == 1))
        {
            SgfByteSwap((uint*)((nint)record + 312 + 32));
            *(sbyte*)((nint)record + 308) = 0;
            result = true;
        }
        else
        {
            SgfByteSwap((uint*)((nint)record + 312 + 32));
            result = true;
        }
        return result;
    }

    internal static byte* GetSingleSwapRecordPayload(RequestBlock* record)
    {
        byte* payload = (byte*)((nint)record + 344);
        return payload;
    }

    /// <summary>
    /// Flag-only toggle for FlagRecord: sets the state to 1 and leaves the image bytes as they are.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnableFlagToggleB(FlagRecord* record, void* SPadP, uint SPadLen)
    {
        bool result;
        if ((*(byte*)((nint)record + 308) == 0))
        {
            *(sbyte*)((nint)record + 308) = 1;
            result = true;
        }
        else
        {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Clears the FlagRecord state to 0 without rewriting any bytes.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool DisableFlagToggleB(FlagRecord* record, void* SPadP, uint SPadLen)
    {
        bool result;
        if ((*(byte*)((nint)record + 308) == 1))
        {
            *(sbyte*)((nint)record + 308) = 0;
            result = true;
        }
        else
        {
            result = true;
        }
        return result;
    }

    internal static byte* GetFlagRecordBPayload(FlagRecord* record)
    {
        byte* payload = (byte*)((nint)record + 344);
        return payload;
    }

    /// <summary>
    /// Swaps two 32-bit words deep inside a CmiLocation. The location starts at 344, so the words
    /// are at 368 and 372, and its first 24 bytes are left alone.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnableLocationSwap(LocationRecord* record, void* SPadP, uint SPadLen)
    {
        bool result;
        if ((*(byte*)((nint)record + 308) == 0))
        {
            CmiLocation* location = (CmiLocation*)((nint)record + 312 + 32);
            // 344 + 24 = 368, and the next call's 344 + 28 = 372, so the two words are adjacent.
            SgfByteSwap((uint*)((nint)location + 24));
            SgfByteSwap((uint*)((nint)location + 28));
            *(sbyte*)((nint)record + 308) = 1;
            result = true;
        }
        else
        {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// In state 1, swaps the same two words at 368 and 372 and clears the state.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool DisableLocationSwap(LocationRecord* record, void* SPadP, uint SPadLen)
    {
        bool result;
        CmiLocation* location;
        if ((*(byte*)((nint)record + 308) == 1))
        {
            CmiLocation* enabledLocation = (CmiLocation*)((nint)record + 312 + 32);
            SgfByteSwap((uint*)((nint)enabledLocation + 24));
            SgfByteSwap((uint*)((nint)enabledLocation + 28));
            *(sbyte*)((nint)record + 308) = 0;
            result = true;
        }
        else
        {
            location = (CmiLocation*)((nint)record + 312 + 32);
            SgfByteSwap((uint*)((nint)location + 24));
            SgfByteSwap((uint*)((nint)location + 28));
            result = true;
        }
        return result;
    }

    internal static byte* GetLocationRecordPayload(LocationRecord* record)
    {
        byte* payload = (byte*)((nint)record + 344);
        return payload;
    }

    /// <summary>
    /// Works from the ConfigBlock image base at 312, so image + 32 and image + 36 are absolute 344
    /// and 348. These are the same positions the key records swap.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnableRangeSwap(ConfigBlock* record, void* SPadP, uint SPadLen)
    {
        bool result;
        if ((*(byte*)((nint)record + 308) == 0))
        {
            ConfigBlock.Image* image = (ConfigBlock.Image*)((nint)record + 312);
            SgfByteSwap((uint*)((nint)image + 32));
            SgfByteSwap((uint*)((nint)image + 36));
            *(sbyte*)((nint)record + 308) = 1;
            result = true;
        }
        else
        {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// In state 1, swaps the words at image offsets 32 and 36 and clears the state. Any other state
    /// leaves the record unchanged.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool DisableRangeSwap(ConfigBlock* record, void* SPadP, uint SPadLen)
    {
        bool result;
        if ((*(byte*)((nint)record + 308) == 1))
        {
            ConfigBlock.Image* image = (ConfigBlock.Image*)((nint)record + 312);
            SgfByteSwap((uint*)((nint)image + 32));
            SgfByteSwap((uint*)((nint)image + 36));
            *(sbyte*)((nint)record + 308) = 0;
            result = true;
        }
        else
        {
            result = true;
        }
        return result;
    }

    internal static byte* GetRangeRecordPayload(ConfigBlock* record)
    {
        byte* payload = (byte*)((nint)record + 344);
        return payload;
    }

    /// <summary>
    /// Inline key swap for KeyRecordI, the two words at 344 and 348, guarded by state 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnableKeySwapI(KeyRecordI* record, void* SPadP, uint SPadLen)
    {
        bool result;
        if ((*(byte*)((nint)record + 308) == 0))
        {
            CmiMessageKey* key = (CmiMessageKey*)((nint)record + 312 + 32);
            SgfByteSwap((uint*)key);
            SgfByteSwap((uint*)((nint)key + 4));
            *(sbyte*)((nint)record + 308) = 1;
            result = true;
        }
        else
        {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Reverse key swap for KeyRecordI. In state 1 it swaps and clears the state, and the result is
    /// always true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool DisableKeySwapI(KeyRecordI* record, void* SPadP, uint SPadLen)
    {
        bool result;
        CmiMessageKey* key;
        if ((*(byte*)((nint)record + 308) == 1))
        {
            CmiMessageKey* enabledKey = (CmiMessageKey*)((nint)record + 312 + 32);
            SgfByteSwap((uint*)enabledKey);
            SgfByteSwap((uint*)((nint)enabledKey + 4));
            *(sbyte*)((nint)record + 308) = 0;
            result = true;
        }
        else
        {
            key = (CmiMessageKey*)((nint)record + 312 + 32);
            SgfByteSwap((uint*)key);
            SgfByteSwap((uint*)((nint)key + 4));
            result = true;
        }
        return result;
    }

    internal static byte* GetKeyRecordIPayload(KeyRecordI* record)
    {
        byte* payload = (byte*)((nint)record + 344);
        return payload;
    }

    /// <summary>
    /// Rewrites an ImageRecordA header in place. It hands the eight-byte key at image offset 32 to
    /// SgfByteSwap as two 32-bit words, then exchanges the two bytes of the 16-bit field at offset
    /// 40. Nothing here can fail, so it always returns true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool SwapImageHeader(ImageRecordA.Image* image)
    {
        ushort value;
        ushort* field;
        CmiMessageKey* key = (CmiMessageKey*)((nint)image + 32);
        SgfByteSwap((uint*)key);
        SgfByteSwap((uint*)((nint)key + 4));
        // Offset 40 follows directly after the eight-byte key at 32 to 39, so the key swap and the
        // field swap do not overlap.
        field = (ushort*)((nint)image + 40);
        // The value is read before it is overwritten. The low byte moves up by 8 and the high
        // byte, masked with 65280, moves down by 8. For example, 0x1234 becomes 0x3412, and a
        // second pass gives 0x1234 back.
        value = *field;
        *((short*)field) = (short)(((value & 255) << 8) | ((value & 65280) >> 8));
        // A fixed true result, so EnableImageGateA always moves a state-0 record to state 1.
        bool result = true;
        return result;
    }

    /// <summary>
    /// Repeats SwapImageHeader step for step on the same offsets (key words at 32 and 36, 16-bit
    /// field at 40). Because the 16-bit exchange undoes itself, that field returns to its value
    /// from before the enable.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool UnswapImageHeader(ImageRecordA.Image* image)
    {
        ushort value;
        ushort* field;
        CmiMessageKey* key = (CmiMessageKey*)((nint)image + 32);
        SgfByteSwap((uint*)key);
        SgfByteSwap((uint*)((nint)key + 4));
        field = (ushort*)((nint)image + 40);
        // Same byte exchange as in SwapImageHeader: 0x3412 becomes 0x1234 again.
        value = *field;
        *((short*)field) = (short)(((value & 255) << 8) | ((value & 65280) >> 8));
        bool result = true;
        return result;
    }

    /// <summary>
    /// Returns the constant 10 for any input. The image pointer is never read, so any pointer
    /// value, null included, gives the same result.
    /// </summary>
    internal static uint GetImageFormatVersion(ImageRecordA.Image* image)
    {
        uint version = 10;
        return version;
    }

    /// <summary>
    /// Same steps as SwapImageHeader, applied to an ImageRecordB image: key words at image offsets
    /// 32 and 36, then the 16-bit byte exchange at 40. Always returns true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool SwapImageHeaderForRecordB(ImageRecordB.Image* image)
    {
        ushort value;
        ushort* field;
        CmiMessageKey* key = (CmiMessageKey*)((nint)image + 32);
        SgfByteSwap((uint*)key);
        SgfByteSwap((uint*)((nint)key + 4));
        field = (ushort*)((nint)image + 40);
        // Read-then-write again. With 0x00FF stored, the line below writes 0xFF00.
        value = *field;
        *((short*)field) = (short)(((value & 255) << 8) | ((value & 65280) >> 8));
        bool result = true;
        return result;
    }
}
