/*
 * Converts fixed-layout driver records between byte orders, and parses and builds FlexSuite
 * messages in raw buffers. For most record kinds, a TryByteSwap routine checks the given size and,
 * for several kinds, checks that fixed text ranges hold a zero byte. It then swaps selected fields
 * in place. A matching Swap routine works on the same offsets without any checks. SgfByteSwap
 * reverses 8-byte values, and the BdiRecord helpers swap a record header and compute its padded
 * length. DecodeFlexSuiteMsg and GetRequiredBufSize dispatch on the first message byte; for 0xFD
 * messages, GetReqBMOBufSize counts the output space and ParseBMO builds a decoded header with a
 * linked list of addresses in the caller's buffer.
 */
using System;

internal partial class Module1
{
	#region Driver Specific
	// --- DPI11_Decode_DpiAccount ---
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool TryByteSwapAccount(DpiAccount *a, uint Size)
	{
		bool result;
		// Rejects records shorter than 104 bytes. Both 32-byte ranges at 8 and 40 must hold
		// a zero byte before any field is swapped; if either fails, the record is left unchanged.
		if (Size >= 104u && memchr((byte *)a + 8, 0, 32u) != null && memchr((byte *)a + 40, 0, 32u) != null)
		{
			{
				// Only the 32-bit fields at 0 and 4 are swapped; the checked 32-byte ranges are
				// left as they are. The two fields do not overlap, so the order of the calls does
				// not matter.
				SgfByteSwap((uint *)((byte *)a + 4));
				SgfByteSwap((uint *)a);
				result = true;
			}
		}
		else
		{
			result = false;
		}
		return result;
	}
	// --- DPI07_Encode_DpiAccount ---
	internal static unsafe void SwapAccount(DpiAccount *a)
	{
		// Because swapping a field twice restores it, this list must match TryByteSwapAccount
		// field for field, or a decode followed by an encode would not round-trip.
		SgfByteSwap((uint *)((byte *)a + 4));
		SgfByteSwap((uint *)a);
	}
	// --- DPI11_Decode_DpiDevice ---
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool TryByteSwapDevice(DpiDevice *a, uint Size)
	{
		bool result;
		// No text ranges are checked for this record; only the size is tested before the swaps
		// begin, and the last swapped field ends at 260 + 4 = 264.
		if (Size >= 276u)
		{
			uint i;
			{
				SgfByteSwap((uint *)a);
				SgfByteSwap((uint *)((byte *)a + 4));
				SgfByteSwap((uint *)((byte *)a + 112));
				SgfByteSwap((uint *)((byte *)a + 116));
				SgfByteSwap((uint *)((byte *)a + 120));
				SgfByteSwap((uint *)((byte *)a + 124));
				SgfByteSwap((uint *)((byte *)a + 128));
				SgfByteSwap((uint *)((byte *)a + 132));
				SgfByteSwap((uint *)((byte *)a + 136));
				SgfByteSwap((uint *)((byte *)a + 140));
				// Sixteen consecutive 32-bit entries: i = 0 gives offset 144 and i = 15 gives 204,
				// so the run ends at 208, where the next swapped field starts.
				for (i = 0u; i != 16u; ++i)
				{
					SgfByteSwap((uint *)((byte *)a + (int)(uint)(144 + i * 4)));
				}
				SgfByteSwap((uint *)((byte *)a + 208));
				SgfByteSwap((uint *)((byte *)a + 212));
				ushort value;
				ushort* attributes;
				// The 16-bit field at 236 is swapped inline by exchanging its two bytes, so 0x1234
				// becomes 0x3412.
				attributes = (ushort *)((byte *)a + 236);
				value = *attributes;
				*(short*)attributes = (short)((value & 0xFFu) << 8 | (value & 0xFF00u) >> 8); // narrowing conversion 
				SgfByteSwap((uint *)((byte *)a + 244));
				SgfByteSwap((uint *)((byte *)a + 248));
				SgfByteSwap((uint *)((byte *)a + 252));
				SgfByteSwap((uint *)((byte *)a + 256));
				SgfByteSwap((uint *)((byte *)a + 260));
				result = true;
			}
		}
		else
		{
			result = false;
		}
		return result;
	}
	// --- DPI07_Encode_DpiDevice ---
	internal static unsafe void SwapDevice(DpiDevice *a)
	{
		// Mirrors TryByteSwapDevice offset for offset; a field added to one list has to be added
		// to the other.
		uint i;
		{
			SgfByteSwap((uint *)a);
			SgfByteSwap((uint *)((byte *)a + 4));
			SgfByteSwap((uint *)((byte *)a + 112));
			SgfByteSwap((uint *)((byte *)a + 116));
			SgfByteSwap((uint *)((byte *)a + 120));
			SgfByteSwap((uint *)((byte *)a + 124));
			SgfByteSwap((uint *)((byte *)a + 128));
			SgfByteSwap((uint *)((byte *)a + 132));
			SgfByteSwap((uint *)((byte *)a + 136));
			SgfByteSwap((uint *)((byte *)a + 140));
			for (i = 0u; i != 16u; ++i)
			{
				SgfByteSwap((uint *)((byte *)a + (int)(uint)(144 + i * 4)));
			}
			SgfByteSwap((uint *)((byte *)a + 208));
			SgfByteSwap((uint *)((byte *)a + 212));
			ushort value;
			ushort* attributes;
			attributes = (ushort *)((byte *)a + 236);
			value = *attributes;
			*(short*)attributes = (short)((value & 0xFFu) << 8 | (value & 0xFF00u) >> 8); // narrowing conversion 
			SgfByteSwap((uint *)((byte *)a + 244));
			SgfByteSwap((uint *)((byte *)a + 248));
			SgfByteSwap((uint *)((byte *)a + 252));
			SgfByteSwap((uint *)((byte *)a + 256));
			SgfByteSwap((uint *)((byte *)a + 260));
		}
	}
	// --- DPI11_Decode_DpiCanGroup ---
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool TryByteSwapCanGroup(DpiCanGroup *a, uint Size)
	{
		bool result;
		// All three tables are scanned before any swap, so a false result leaves the record
		// untouched.
		if (Size >= 12836u)
		{
			DpiCanGroup.CanAdrType *canAdr;
			DpiCanGroup.CanMsgType *canMsg;
			DpiCanGroup.McrMsgType *mcrMsg;
			// 32 entries of 16 bytes, from 29 to 541, must each contain a zero byte. The loop ends
			// on pointer equality, so the end offset must stay a whole number of strides past the
			// start.
			mcrMsg = (DpiCanGroup.McrMsgType *)((byte *)a + 29);
			while (mcrMsg != (DpiCanGroup.McrMsgType *)((byte *)a + 541))
			{
				if (memchr(mcrMsg, 0, 16u) == null)
				{
					return false;
				}
				mcrMsg = (DpiCanGroup.McrMsgType *)((byte *)mcrMsg + 16);
			}
			// 32 entries of 128 bytes, from 541 to 4637, each needing a zero byte somewhere in the
			// entry.
			canAdr = (DpiCanGroup.CanAdrType *)((byte *)a + 541);
			while (canAdr != (DpiCanGroup.CanAdrType *)((byte *)a + 4637))
			{
				if (memchr(canAdr, 0, 128u) == null)
				{
					return false;
				}
				canAdr = (DpiCanGroup.CanAdrType *)((byte *)canAdr + 128);
			}
			// 32 entries of 256 bytes, from 4637 to 12829.
			canMsg = (DpiCanGroup.CanMsgType *)((byte *)a + 4637);
			while (canMsg != (DpiCanGroup.CanMsgType *)((byte *)a + 12829))
			{
				// When the entry's first byte is zero, its second byte is a length and may be at
				// most 254. Otherwise the 254 bytes after the two-byte header must
				// hold a zero byte.
				if (*(byte *)canMsg == 0)
				{
					if (*((byte *)canMsg + 1) > 254u)
					{
						return false;
					}
				}
				else
				{
					if (memchr((byte *)canMsg + 2, 0, 254u) == null)
					{
						return false;
					}
				}
				canMsg = (DpiCanGroup.CanMsgType *)((byte *)canMsg + 256);
			}
			{
				// Only the header fields at 0 and 4 are swapped; the validated tables are not
				// touched.
				SgfByteSwap((uint *)((byte *)a + 4));
				SgfByteSwap((uint *)a);
				result = true;
			}
		}
		else
		{
			result = false;
		}
		return result;
	}
	// --- DPI07_Encode_DpiCanGroup ---
	internal static unsafe void SwapCanGroup(DpiCanGroup *a)
	{
		{
			SgfByteSwap((uint *)((byte *)a + 4));
			SgfByteSwap((uint *)a);
		}
	}
	// --- DPI11_Decode_DpiStatusGroup ---
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool TryByteSwapStatusGroup(DpiStatusGroup *a, uint Size)
	{
		bool result;
		// Eight 32-byte status entries from 8 to 264 must each hold a zero byte before the header
		// is swapped.
		if (Size >= 268u)
		{
			DpiStatusGroup.StatusMsgType *statusMsg;
			statusMsg = (DpiStatusGroup.StatusMsgType *)((byte *)a + 8);
			while (statusMsg != (DpiStatusGroup.StatusMsgType *)((byte *)a + 264))
			{
				if (memchr(statusMsg, 0, 32u) == null)
				{
					return false;
				}
				statusMsg = (DpiStatusGroup.StatusMsgType *)((byte *)statusMsg + 32);
			}
			{
				SgfByteSwap((uint *)((byte *)a + 4));
				SgfByteSwap((uint *)a);
				result = true;
			}
		}
		else
		{
			result = false;
		}
		return result;
	}
	// --- DPI07_Encode_DpiStatusGroup ---
	internal static unsafe void SwapStatusGroup(DpiStatusGroup *a)
	{
		{
			SgfByteSwap((uint *)((byte *)a + 4));
			SgfByteSwap((uint *)a);
		}
	}
	// --- DPI11_Decode_DpiAlias ---
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool TryByteSwapAlias(DpiAlias *a, uint Size)
	{
		bool result;
		// The 65-byte range at 9 must hold a zero byte before the 84-byte alias is swapped.
		if (Size >= 84u && memchr((byte *)a + 9, 0, 65u) != null)
		{
			{
				SgfByteSwap((uint *)((byte *)a + 4));
				SgfByteSwap((uint *)a);
				result = true;
			}
		}
		else
		{
			result = false;
		}
		return result;
	}
	// --- DPI07_Encode_DpiAlias ---
	internal static unsafe void SwapAlias(DpiAlias *a)
	{
		{
			SgfByteSwap((uint *)((byte *)a + 4));
			SgfByteSwap((uint *)a);
		}
	}
	// --- DPI11_Decode_DpiScanGroup ---
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool TryByteSwapScanGroup(DpiScanGroup *a, uint Size)
	{
		bool result;
		// The record must be at least 192 bytes, and the 24-byte range at 8 must hold a zero byte.
		if (Size >= 192u && memchr((byte *)a + 8, 0, 24u) != null)
		{
			uint i;
			uint j;
			{
				SgfByteSwap((uint *)((byte *)a + 4));
				SgfByteSwap((uint *)a);
				// Eight 4-byte DpiScanZod items at offsets 32 to 60 go through SwapScanZodHeader
				// here, while SwapScanGroup passes the same offsets to SwapScanZodFields.
				for (i = 0u; i != 8u; ++i)
				{
					SwapScanZodHeader((DpiScanZod *)((byte *)a + (int)(uint)(32 + i * 4)));
				}
				// Sixteen entries at an 8-byte stride: j = 0 gives 64 and j = 15 gives 184, so the
				// last entry ends at 192, the required size.
				for (j = 0u; j != 16u; ++j)
				{
					SgfByteSwap((uint *)((byte *)a + (int)(uint)(64 + j * 8)));
				}
				result = true;
			}
		}
		else
		{
			result = false;
		}
		return result;
	}
	// --- DPI07_Encode_DpiScanGroup ---
	internal static unsafe void SwapScanGroup(DpiScanGroup *a)
	{
		uint i;
		uint j;
		{
			SgfByteSwap((uint *)((byte *)a + 4));
			SgfByteSwap((uint *)a);
			for (i = 0u; i != 8u; ++i)
			{
				SwapScanZodFields((DpiScanZod *)((byte *)a + (int)(uint)(32 + i * 4)));
			}
			for (j = 0u; j != 16u; ++j)
			{
				SgfByteSwap((uint *)((byte *)a + (int)(uint)(64 + j * 8)));
			}
		}
	}
	// --- DPI11_Decode_DpiDevEncryption ---
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool TryByteSwapDevEncryption(DpiDevEncryption *a, uint Size)
	{
		bool result;
		// The six swapped fields are at 0, 4, 8, 44, 48 and 52, and the last ends exactly at 56.
		// Bytes 12 to 43 are not swapped.
		if (Size >= 56u)
		{
			SgfByteSwap((uint *)((byte *)a + 4));
			SgfByteSwap((uint *)a);
			SgfByteSwap((uint *)((byte *)a + 44));
			SgfByteSwap((uint *)((byte *)a + 48));
			SgfByteSwap((uint *)((byte *)a + 8));
			SgfByteSwap((uint *)((byte *)a + 52));
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}
	// --- DPI07_Encode_DpiDevEncryption ---
	internal static unsafe void SwapDevEncryption(DpiDevEncryption *a)
	{
		SgfByteSwap((uint *)a);
		SgfByteSwap((uint *)((byte *)a + 4));
		SgfByteSwap((uint *)((byte *)a + 44));
		SgfByteSwap((uint *)((byte *)a + 48));
		SgfByteSwap((uint *)((byte *)a + 8));
		SgfByteSwap((uint *)((byte *)a + 52));
	}
	// --- DPI11_Decode_DpiGroup ---
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool TryByteSwapGroup(DpiGroup *a, uint Size)
	{
		bool result;
		// At least 60 bytes, and the 32-byte range at 12 must hold a zero byte.
		if (Size >= 60u && memchr((byte *)a + 12, 0, 32u) != null)
		{
			{
				SgfByteSwap((uint *)((byte *)a + 4));
				SgfByteSwap((uint *)a);
				result = true;
			}
		}
		else
		{
			result = false;
		}
		return result;
	}
	// --- DPI07_Encode_DpiGroup ---
	internal static unsafe void SwapGroup(DpiGroup *a)
	{
		{
			SgfByteSwap((uint *)a);
			SgfByteSwap((uint *)((byte *)a + 4));
		}
	}
	// --- DPI11_Decode_DpiGroupCustomRsps ---
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool TryByteSwapGroupCustomRsps(DpiGroupCustomRsps *a, uint Size)
	{
		bool result;
		// Same check as TryByteSwapStatusGroup: eight 32-byte entries from 8 to 264, each holding
		// a zero byte.
		if (Size >= 268u)
		{
			DpiGroupCustomRsps.CannedMsgType *cannedMsg;
			cannedMsg = (DpiGroupCustomRsps.CannedMsgType *)((byte *)a + 8);
			while (cannedMsg != (DpiGroupCustomRsps.CannedMsgType *)((byte *)a + 264))
			{
				if (memchr(cannedMsg, 0, 32u) == null)
				{
					return false;
				}
				cannedMsg = (DpiGroupCustomRsps.CannedMsgType *)((byte *)cannedMsg + 32);
			}
			{
				SgfByteSwap((uint *)((byte *)a + 4));
				SgfByteSwap((uint *)a);
				result = true;
			}
		}
		else
		{
			result = false;
		}
		return result;
	}
	// --- DPI07_Encode_DpiGroupCustomRsps ---
	internal static unsafe void SwapGroupCustomRsps(DpiGroupCustomRsps *a)
	{
		{
			SgfByteSwap((uint *)((byte *)a + 4));
			SgfByteSwap((uint *)a);
		}
	}
	// --- DPI11_Decode_DpiGroupList ---
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool TryByteSwapGroupList(DpiGroupList *a, uint Size)
	{
		bool result;
		// Four consecutive 32-bit fields fill the 16 bytes exactly.
		if (Size >= 16u)
		{
			SgfByteSwap((uint *)a);
			SgfByteSwap((uint *)((byte *)a + 4));
			SgfByteSwap((uint *)((byte *)a + 8));
			SgfByteSwap((uint *)((byte *)a + 12));
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}
	// --- DPI07_Encode_DpiGroupList ---
	internal static unsafe void SwapGroupList(DpiGroupList *a)
	{
		// The fields are visited in a different order than in TryByteSwapGroupList, but they are
		// independent, so the result is the same.
		SgfByteSwap((uint *)a);
		SgfByteSwap((uint *)((byte *)a + 8));
		SgfByteSwap((uint *)((byte *)a + 4));
		SgfByteSwap((uint *)((byte *)a + 12));
	}
	// --- DpiMonitorDev_Decode ---
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool TryByteSwapMonitorDev(DpiMonitorDev *a, uint Size)
	{
		bool result;
		// Besides 0, 4 and 76, it swaps 128 fields starting at 211; the last is at 211 + 127 * 4 =
		// 719 and ends at 723.
		if (Size >= 851u)
		{
			uint i;
			{
				SgfByteSwap((uint *)a);
				SgfByteSwap((uint *)((byte *)a + 4));
				SgfByteSwap((uint *)((byte *)a + 76));
				for (i = 0u; i < 128u; ++i)
				{
					SgfByteSwap((uint *)((byte *)a + (int)(uint)(211 + i * 4)));
				}
				result = true;
			}
		}
		else
		{
			result = false;
		}
		return result;
	}
	// --- DpiMonitorDev_Encode ---
	internal static unsafe void SwapMonitorDev(DpiMonitorDev *a)
	{
		uint i;
		{
			SgfByteSwap((uint *)a);
			SgfByteSwap((uint *)((byte *)a + 4));
			SgfByteSwap((uint *)((byte *)a + 76));
			for (i = 0u; i < 128u; ++i)
			{
				SgfByteSwap((uint *)((byte *)a + (int)(uint)(211 + i * 4)));
			}
		}
	}
	// --- DpiAlarmRelayDev_Decode ---
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool TryByteSwapAlarmRelayDev(DpiAlarmRelayDev *a, uint Size)
	{
		bool result;
		// At least 4168 bytes are required, yet only the fields at 0 and 4 are swapped.
		if (Size >= 4168u)
		{
			{
				SgfByteSwap((uint *)a);
				SgfByteSwap((uint *)((byte *)a + 4));
				result = true;
			}
		}
		else
		{
			result = false;
		}
		return result;
	}
	// --- DpiAlarmRelayDev_Encode ---
	internal static unsafe void SwapAlarmRelayDev(DpiAlarmRelayDev *a)
	{
		{
			SgfByteSwap((uint *)a);
			SgfByteSwap((uint *)((byte *)a + 4));
		}
	}
	// --- CPDU_RSP_GET_RECORD_SET::CountRecord ---
	internal static unsafe uint GetRecordSetCount(CBdiPdu_RspGetRecordSet *a)
	{
		uint result;
		// Reads a signed int at offset 344 and reinterprets it, so a negative stored value comes
		// back as a large unsigned count.
		result = (uint)(*(int*)((void*)((byte*)a + 344)));
		return result;
	}
	// --- CLIENT_CLASS::__ctor ---
	internal static unsafe void InitClient(CBdiClient *a)
	{
	}
	// --- CLIENT_CLASS::__dtor ---
	internal static unsafe void CloseClient(CBdiClient *a)
	{
	}
	// --- SmartPtr::operator _RecordSet * ---
	internal static unsafe CBdiRecordSet *GetFirstRecordSet(BdiRecordSetPointer *a)
	{
		CBdiRecordSet *result;
		// Returns the pointer held in the first field of the wrapper.
		result = *(CBdiRecordSet**)a;
		return result;
	}
	// --- SgfLibVersionCheck ---
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool SgfLibVersionCheck()
	{
		return SgfLibVersion2 == 2u;
	}
	// --- TriLibVersionCheck ---
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool TriLibVersionCheck()
	{
		return TriLibVersion2 == 14u;
	}
	// --- TRI_GET_STATUS_IND_BODY_PDU::IsResponsePending ---
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool ReadCTriFlag(TriPdu *a)
	{
		bool result;
		// Any nonzero byte at offset 15 counts as true.
		result = *((byte*)((byte*)a + 15)) != 0;
		return result;
	}
	// --- SGF_LIB_BYTESWAP_64 ---
	internal static unsafe void SgfByteSwap(ulong *vP)
	{
		// Reverses all eight bytes: each 32-bit half has its bytes reversed, and the halves change
		// places. Bytes 01 02 03 04 05 06 07 08 in memory become 08 07 06 05 04 03 02 01, whatever
		// the host byte order.
		uint highSwapped;
		uint lowSwapped;
		uint low = *(uint*)vP;
		uint high = *(uint*)((byte*)vP + 4);
		lowSwapped = ((low & 0xFFFFu & 0xFFu) << 8 | (low & 0xFFFFu & 0xFF00u) >> 8) << 16 | ((low >> 16 & 0xFFFFu & 0xFFu) << 8 | (low >> 16 & 0xFFFFu & 0xFF00u) >> 8);
		highSwapped = ((high & 0xFFFFu & 0xFFu) << 8 | (high & 0xFFFFu & 0xFF00u) >> 8) << 16 | ((high >> 16 & 0xFFFFu & 0xFFu) << 8 | (high >> 16 & 0xFFFFu & 0xFF00u) >> 8);
		*(int*)vP = (int)highSwapped;
		*(int*)((byte*)vP + 4) = (int)lowSwapped;
	}
	// --- SgfToXdr ---
	internal static unsafe void SgfToXdr(ulong *vP)
	{
		// Both XDR directions run the same unconditional reversal, so SgfFromXdr undoes SgfToXdr,
		// and calling either one twice restores the input.
		SgfByteSwap(vP);
	}
	// --- SgfFromXdr ---
	internal static unsafe void SgfFromXdr(ulong *vP)
	{
		SgfByteSwap(vP);
	}
	// --- RECORD_CLASS::TotalSize ---
	internal static unsafe uint GetBdiRecordLength(BdiRecord *a)
	{
		uint result;
		// The total is 56 plus the five 16-bit values at 44 to 52, plus 32 times the value at 54,
		// rounded up to a multiple of 8 by adding 7 and clearing the low three bits. Example: 10,
		// 0, 0, 0, 0 and a count of 1 give 56 + 10 + 32 = 98, and 98 + 7 = 105 masked gives 104.
		result = (uint)(((*(ushort*)(void*)((byte*)a + 44) + 56u + *(ushort*)(void*)((byte*)a + 46) + *(ushort*)(void*)((byte*)a + 48) + *(ushort*)(void*)((byte*)a + 50) + *(ushort*)(void*)((byte*)a + 52) + *(ushort*)(void*)((byte*)a + 54) * 32u + 8u - 1u & (8u - 1u ^ 0xFFFFFFFFu))));
		return result;
	}
	// --- RECORD_CLASS::ByteSwap ---
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool TryByteSwapBdiRecord(BdiRecord *a)
	{
		ushort value;
		ushort* attributes;
		// The 8-byte field at 0 goes through the ulong overload. The 32-bit fields at 16 to 36 and
		// the 16-bit fields at 14 and 40 to 54 follow, and the method always returns true.
		SgfByteSwap((ulong *)a);
		SgfByteSwap((uint *)((byte *)a + 16));
		SgfByteSwap((uint *)((byte *)a + 20));
		SgfByteSwap((uint *)((byte *)a + 24));
		SgfByteSwap((uint *)((byte *)a + 32));
		SgfByteSwap((uint *)((byte *)a + 28));
		SgfByteSwap((uint *)((byte *)a + 36));
		// GetBdiRecordLength reads the fields at 44 to 54 directly, so its result depends on which
		// side of this swap it is called.
		attributes = (ushort *)((byte *)a + 54);
		value = *attributes;
		*(short*)attributes = (short)((value & 0xFFu) << 8 | (value & 0xFF00u) >> 8); // narrowing conversion 
		attributes = (ushort *)((byte *)a + 50);
		value = *attributes;
		*(short*)attributes = (short)((value & 0xFFu) << 8 | (value & 0xFF00u) >> 8); // narrowing conversion 
		attributes = (ushort *)((byte *)a + 48);
		value = *attributes;
		*(short*)attributes = (short)((value & 0xFFu) << 8 | (value & 0xFF00u) >> 8); // narrowing conversion 
		attributes = (ushort *)((byte *)a + 46);
		value = *attributes;
		*(short*)attributes = (short)((value & 0xFFu) << 8 | (value & 0xFF00u) >> 8); // narrowing conversion 
		attributes = (ushort *)((byte *)a + 44);
		value = *attributes;
		*(short*)attributes = (short)((value & 0xFFu) << 8 | (value & 0xFF00u) >> 8); // narrowing conversion 
		attributes = (ushort *)((byte *)a + 42);
		value = *attributes;
		*(short*)attributes = (short)((value & 0xFFu) << 8 | (value & 0xFF00u) >> 8); // narrowing conversion 
		attributes = (ushort *)((byte *)a + 40);
		value = *attributes;
		*(short*)attributes = (short)((value & 0xFFu) << 8 | (value & 0xFF00u) >> 8); // narrowing conversion 
		attributes = (ushort *)((byte *)a + 52);
		value = *attributes;
		*(short*)attributes = (short)((value & 0xFFu) << 8 | (value & 0xFF00u) >> 8); // narrowing conversion 
		attributes = (ushort *)((byte *)a + 14);
		value = *attributes;
		*(short*)attributes = (short)((value & 0xFFu) << 8 | (value & 0xFF00u) >> 8); // narrowing conversion 
		return true;
	}
	// --- RECORD_CLASS::ByteUnSwap ---
	internal static unsafe void SwapBdiRecord(BdiRecord *a)
	{
		ushort value;
		ushort* attributes;
		// Same offsets and order as TryByteSwapBdiRecord; keep the two lists in step so a swap and
		// an unswap cancel out.
		SgfByteSwap((ulong *)a);
		SgfByteSwap((uint *)((byte *)a + 16));
		SgfByteSwap((uint *)((byte *)a + 20));
		SgfByteSwap((uint *)((byte *)a + 24));
		SgfByteSwap((uint *)((byte *)a + 32));
		SgfByteSwap((uint *)((byte *)a + 28));
		SgfByteSwap((uint *)((byte *)a + 36));
		attributes = (ushort *)((byte *)a + 54);
		value = *attributes;
		*(short*)attributes = (short)((value & 0xFFu) << 8 | (value & 0xFF00u) >> 8); // narrowing conversion 
		attributes = (ushort *)((byte *)a + 50);
		value = *attributes;
		*(short*)attributes = (short)((value & 0xFFu) << 8 | (value & 0xFF00u) >> 8); // narrowing conversion 
		attributes = (ushort *)((byte *)a + 48);
		value = *attributes;
		*(short*)attributes = (short)((value & 0xFFu) << 8 | (value & 0xFF00u) >> 8); // narrowing conversion 
		attributes = (ushort *)((byte *)a + 46);
		value = *attributes;
		*(short*)attributes = (short)((value & 0xFFu) << 8 | (value & 0xFF00u) >> 8); // narrowing conversion 
		attributes = (ushort *)((byte *)a + 44);
		value = *attributes;
		*(short*)attributes = (short)((value & 0xFFu) << 8 | (value & 0xFF00u) >> 8); // narrowing conversion 
		attributes = (ushort *)((byte *)a + 42);
		value = *attributes;
		*(short*)attributes = (short)((value & 0xFFu) << 8 | (value & 0xFF00u) >> 8); // narrowing conversion 
		attributes = (ushort *)((byte *)a + 40);
		value = *attributes;
		*(short*)attributes = (short)((value & 0xFFu) << 8 | (value & 0xFF00u) >> 8); // narrowing conversion 
		attributes = (ushort *)((byte *)a + 52);
		value = *attributes;
		*(short*)attributes = (short)((value & 0xFFu) << 8 | (value & 0xFF00u) >> 8); // narrowing conversion 
		attributes = (ushort *)((byte *)a + 14);
		value = *attributes;
		*(short*)attributes = (short)((value & 0xFFu) << 8 | (value & 0xFF00u) >> 8); // narrowing conversion 
	}
	// --- RECORDSET_CLASS::CountRecord ---
	internal static unsafe uint GetRecordSetCountAt(CBdiRecordSet *a)
	{
		uint result;
		// Offset -544 + 524 is -20, so the count lives 20 bytes before the address passed in, and
		// a must point into a larger enclosing block.
		result = (uint)(*(int*)((void*)((byte*)a - 544 + 524)));
		return result;
	}
	internal static unsafe uint GetRequiredBufSize(byte *inbuf, uint inbuflen)
	{
		uint result;
		// Empty input returns 0. Otherwise the first byte selects the message kind: 0x11 yields
		// the fixed value 6, and any unlisted kind yields 2.
		if (inbuflen > 0u)
		{
			switch (*inbuf)
			{
				case 0x11:
				{
					result = 6u;
					break;
				}
				case 0x15:
				{
					result = GetReqUARBufSize(inbuf, inbuflen);
					break;
				}
				case 0xFD:
				{
					result = GetReqBMOBufSize(inbuf, inbuflen);
					break;
				}
				default:
				{
					result = 2u;
					break;
				}
			}
		}
		else
		{
			result = 0u;
		}
		return result;
	}
	internal static unsafe uint DecodeFlexSuiteMsg(byte *inbuf, uint inbuflen, byte *outbuf, uint outbuflen)
	{
		uint result;
		// Status 3 is returned when the output has 24 bytes or fewer or is no larger than the
		// input. This is checked before the empty-input status 4, so an empty input with outbuflen
		// 10 returns 3.
		if (outbuflen <= 24u || inbuflen >= outbuflen)
		{
			result = 3u;
		}
		else
		{
			if (inbuflen > 0u)
			{
				// Same first-byte dispatch as GetRequiredBufSize, where 253 is 0xFD. An unknown
				// kind gives 1, the same code ParseBMO returns for malformed input.
				switch (*inbuf)
				{
					case 0x11:
					{
						result = 6u;
						break;
					}
					case 0x15:
					{
						result = ParseUAR(inbuf, inbuflen, outbuf, outbuflen);
						break;
					}
					case 253:
					{
						result = ParseBMO(inbuf, inbuflen, outbuf, outbuflen);
						break;
					}
					default:
					{
						result = 1u;
						break;
					}
				}
			}
			else
			{
				result = 4u;
			}
		}
		return result;
	}
	internal static unsafe uint EncodeFlexSuiteMsg(_FlxSuiteDecodedMsg_ *Msg, byte *outbuf, uint outbuflen)
	{
		uint result;
		// The kind is read from the first int of the decoded message, where ParseBMO stores 253.
		// Only 0x15 is encoded; 253 and unlisted kinds give 5, and 0x11 gives 6.
		switch (*(int*)Msg)
		{
			case 0x11:
			{
				result = 6u;
				break;
			}
			case 0x15:
			{
				result = EncodeUARMsg(Msg, outbuf, outbuflen);
				break;
			}
			case 253:
			{
				result = 5u;
				break;
			}
			default:
			{
				result = 5u;
				break;
			}
		}
		return result;
	}
	internal static unsafe uint EncodeSplMsg(byte *inbuf, uint inbuflen, FlexSuiteSplKey *MsgKey, byte *outbuf, uint outbuflen)
	{
		uint result;
		// Both lengths are narrowed to ushort, so a length of 65536 is passed as 0. The output
		// buffer and its length come first, then the key, then the input.
		result = (uint)Spl_EncodeMessage(outbuf, (ushort)outbuflen, MsgKey, inbuf, (ushort)inbuflen);
		return result;
	}
	internal static unsafe uint DecodeSplMsg(byte *inbuf, uint inbuflen, FlexSuiteSplKey *MsgKey, byte *outbuf, uint outbuflen)
	{
		uint result;
		// Same argument order and 16-bit narrowing of both lengths as EncodeSplMsg.
		result = (uint)Spl_DecodeMessage(outbuf, (ushort)outbuflen, MsgKey, inbuf, (ushort)inbuflen);
		return result;
	}
	internal static void initSPL()
	{
		Spl_Init();
	}
	//-------------------------------------------------------------------------------
	// Function:  GetReqBMOBufSize
	// Arguments: Pointer to receive message buffer.
	// Description: Function to calculate the buffer leng required to copy decoded
	//              BMO message fields to a buffer.  This buffer stores the decoded
	//              message with a buffer pointer for each address's
	//              data.  It also stores the user info in a buffer.
	//-------------------------------------------------------------------------------
	internal static unsafe uint GetReqBMOBufSize(byte *Data, uint Length)
	{
		uint result;
		uint Index;
		uint Size;
		bool EndFound;
		bool HaveUserInfo;

		EndFound = false;
		HaveUserInfo = false;
		// The count walks the message the way ParseBMO does, and returns 0 for input without the
		// 0xFD lead byte or with an unterminated address. Example: FD 1A 45 41 42 1F counts 34 +
		// 12 + 2 + 1 for the address, then 1 for the empty remainder, 50 in all.
		Index = 0u;
		// Space for the decoded message header.
		Size = 34u;

		// Message must start with the request declaration 0xFD.
		if (Length == 0u || *(byte*)((byte*)Data + Index++) != 0xFD)
		{
			result = 0u;
			return result;
		}

		while (Index < Length && !EndFound)
		{
			// STX 0x1A starts an address.
			if (*(byte*)((byte*)Data + Index) == 0x1A)
			{
				// Account for space used for header to address type information
				Size += 12u;
				// Skip STX and address token.
				Index++;
				Index++;
				// Each address byte up to ETX or a scheme token 0xC0 to 0xC2 takes one output
				// byte.
				while (Index < Length
					   && (*(byte*)((byte*)Data + Index) != 0x1F)
					   && (*(byte*)((byte*)Data + Index) != 0xC0)
					   && (*(byte*)((byte*)Data + Index) != 0xC1)
					   && (*(byte*)((byte*)Data + Index) != 0xC2))
				{
					Size++;
					Index++;
				}
				// Address terminator.
				Size++;
				// An address must be closed before the message ends.
				if (Index >= Length)
				{
					result = 0u;
					return result;
				}
				// ETX 0x1F ends the address.
				if (*(byte*)((byte*)Data + Index) == 0x1F)
				{
					Index++;
				}
				else
				{
					// A scheme token ends the address list, and user info follows it.
					EndFound = true;
					HaveUserInfo = true;
				}
			}
			else
			{
				// A byte other than STX at the start of an entry also ends the list, and
				// everything from here on is counted as the remainder.
				EndFound = true;
				HaveUserInfo = false;
			}
		}

		if (HaveUserInfo)
		{
			// Skip token type
			Index++;
			// Length byte gives the number of user info chars that follow.
			if (Index < Length)
			{
				// The declared length is added as read. When the length byte lies past the end,
				// only the terminator below is counted.
				Size += *(byte*)((byte*)Data + Index);
			}
			// User info terminator.
			Size++;
		}
		else
		{
			// This format message has no scheme token following the addresses,
			// allocate enough space to copy the rest of the message.
			Size += Length - Index;
			// Terminator for the copied remainder.
			Size++;
		}

		result = Size;
		return result;
	}

	//-------------------------------------------------------------------------------
	// Function:  ParseBMO
	// Arguments: Receive message buffer and buffer for the decoded message.
	// Description: Copies addresses, scheme and user info of a BMO message to
	//              the decoded message buffer.
	//-------------------------------------------------------------------------------
	internal static unsafe uint ParseBMO(byte *Data, uint Length, byte *outbuf, uint outbuflen)
	{
		uint result;
		uint Index;
		uint UserInfoLen;
		uint i;
		byte *Buf;
		byte *BufEnd;
		_FlxSuiteDecodedMsg_ *Msg;
		_AddressType_ *Addr;
		_AddressType_ **NextAddr;
		bool EndFound;
		bool HaveUserInfo;

		EndFound = false;
		HaveUserInfo = false;
		Index = 0u;
		// Header layout as written below: int kind at 0, address list head at 4, int at 8 cleared,
		// scheme at 12 (7 until a scheme token is seen), user info pointer at 16 and user info
		// length at 20. Address entries and their text are packed after the first 24 bytes.
		Msg = (_FlxSuiteDecodedMsg_*)outbuf;
		// Data area follows the decoded message header.
		Buf = outbuf + 24;
		BufEnd = outbuf + outbuflen;

		// Returns 0 on success, 1 for malformed input and 3 when outbuf runs out. On any failure,
		// the fields written so far stay in outbuf.
		if (outbuflen < 24u)
		{
			result = 3u;
			return result;
		}

		if (Length == 0u || *(byte*)((byte*)Data + Index++) != 0xFD)
		{
			result = 1u;
			return result;
		}

		*(int*)Msg = 253;
		*(int*)((byte*)Msg + 8) = 0;
		*(int*)((byte*)Msg + 4) = 0;
		*(int*)((byte*)Msg + 16) = 0;
		*(int*)((byte*)Msg + 12) = 7;
		// NextAddr always points at the link slot to fill next, starting with the head in the
		// header, so addresses are appended in message order, and the last link is set to null.
		NextAddr = (_AddressType_**)((byte*)Msg + 4);

		while (Index < Length && !EndFound)
		{
			if (*(byte*)((byte*)Data + Index) == 0x1A)
			{
				// Append a new address entry to the list.
				if (BufEnd - Buf < 12)
				{
					result = 3u;
					return result;
				}
				Addr = (_AddressType_*)Buf;
				Buf += 12;
				*NextAddr = Addr;
				*(_AddressType_**)Addr = null;
				NextAddr = (_AddressType_**)Addr;
				Index++;
				if (Index >= Length)
				{
					result = 1u;
					return result;
				}
				// Address token mapping: 69 gives 0, 70 gives 4, 80 or 85 gives 1, and 84 gives 5.
				switch (*(byte*)((byte*)Data + Index))
				{
					case 69:
					{
						*(int*)((byte*)Addr + 4) = 0;
						break;
					}
					case 70:
					{
						*(int*)((byte*)Addr + 4) = 4;
						break;
					}
					case 80:
					case 85:
					{
						*(int*)((byte*)Addr + 4) = 1;
						break;
					}
					case 84:
					{
						*(int*)((byte*)Addr + 4) = 5;
						break;
					}
				}
				*(byte**)((byte*)Addr + 8) = Buf;
				Index++;
				while (Index < Length
					   && (*(byte*)((byte*)Data + Index) != 0x1F)
					   && (*(byte*)((byte*)Data + Index) != 0xC0)
					   && (*(byte*)((byte*)Data + Index) != 0xC1)
					   && (*(byte*)((byte*)Data + Index) != 0xC2))
				{
					if (Buf >= BufEnd)
					{
						result = 3u;
						return result;
					}
					*Buf++ = *(byte*)((byte*)Data + Index++);
				}
				// Room is also needed for the terminating zero after the address text.
				if (Buf >= BufEnd)
				{
					result = 3u;
					return result;
				}
				*Buf++ = 0;
				// Running out of input before ETX or a scheme token is malformed.
				if (Index >= Length)
				{
					result = 1u;
					return result;
				}
				if (*(byte*)((byte*)Data + Index) == 0x1F)
				{
					Index++;
				}
				else
				{
					EndFound = true;
					HaveUserInfo = true;
				}
			}
			else
			{
				EndFound = true;
				HaveUserInfo = false;
			}
		}

		if (HaveUserInfo)
		{
			*(byte**)((byte*)Msg + 16) = Buf;
			// Scheme token mapping: 0xC0 gives 6, 0xC1 gives 5, and 0xC2 gives 0.
			switch (*(byte*)((byte*)Data + Index))
			{
				case 0xC0:
				{
					*(int*)((byte*)Msg + 12) = 6;
					break;
				}
				case 0xC1:
				{
					*(int*)((byte*)Msg + 12) = 5;
					break;
				}
				case 0xC2:
				{
					*(int*)((byte*)Msg + 12) = 0;
					break;
				}
				default:
				{
					*(int*)((byte*)Msg + 12) = 7;
					break;
				}
			}
			Index++;
			if (Index >= Length)
			{
				result = 1u;
				return result;
			}
			// The byte after the scheme token counts the user info bytes. Index is below Length
			// here, so Length - Index - 1 cannot underflow; with Length 10 and Index 7, at most 2
			// bytes may follow.
			UserInfoLen = *(byte*)((byte*)Data + Index);
			if (UserInfoLen > Length - Index - 1u)
			{
				result = 1u;
				return result;
			}
			if (BufEnd - Buf < (long)UserInfoLen + 1L)
			{
				result = 3u;
				return result;
			}
			*(int*)((byte*)Msg + 20) = (int)UserInfoLen;
			// Index is advanced before each read, so the copied bytes are the ones after the
			// length byte.
			for (i = 0u; i < UserInfoLen; i++)
			{
				Index++;
				*Buf++ = *(byte*)((byte*)Data + Index);
			}
			*Buf++ = 0;
		}
		else
		{
			// No scheme token; copy the rest of the message.
			if (BufEnd - Buf < (long)(Length - Index) + 1L)
			{
				result = 3u;
				return result;
			}
			*(int*)((byte*)Msg + 20) = (int)(Length - Index);
			*(int*)((byte*)Msg + 12) = 0;
			while (Index < Length)
			{
				*Buf++ = *(byte*)((byte*)Data + Index++);
			}
			*Buf++ = 0;
		}

		result = 0u;
		return result;
	}

	//-------------------------------------------------------------------------------
	// Function:  SchemeTokenToAddrType
	// Arguments: Token value as found in BMO Message string.
	// Returns: Type of Address corresponding to token value.
	// Description: Function to convert DISS (Destination Identification adn Scheme Syntax)
	//              token value to address type.
	//-------------------------------------------------------------------------------
	internal static _FlxSuiteAddressType_ SchemeTokenToAddrType(byte Token)
	{
		_FlxSuiteAddressType_ result;
		// Only tokens 1, 2, 6 and 7 map to a known type; every other value gives UNKNOWN.
		switch (Token)
		{
			case 1:
			{
				result = _FlxSuiteAddressType_.FLXSUITE_ADRTYPE_USER_ALIAS;
				break;
			}
			case 2:
			{
				result = _FlxSuiteAddressType_.FLXSUITE_ADRTYPE_RADIO_ID;
				break;
			}
			case 6:
			{
				result = _FlxSuiteAddressType_.FLXSUITE_ADRTYPE_APP_ID;
				break;
			}
			case 7:
			{
				result = _FlxSuiteAddressType_.FLXSUITE_ADRTYPE_GROUP_ID;
				break;
			}
			case 3:
			case 4:
			case 5:
			default:
			{
				result = _FlxSuiteAddressType_.FLXSUITE_ADRTYPE_UNKNOWN;
				break;
			}
		}
		return result;
	}
	#endregion
}
