/*
 * Collects static pointer-level helpers that do four jobs: map content-format tokens and address
 * types to byte codes, decode 7-bit packed text and base-128 integers, build and read SDI update
 * records, and walk XDR-style byte streams. Each InitUpdateSrc overload appends one value to a
 * caller's data area and records page, field, type, length and offset in a CSdiUpdateSrc.
 * WriteUpdateHeader then packs that record into an 8-byte header. The Xdr stream helpers share one
 * cursor of buffer pointer, position and length, which InitXdrStream must set first, and each read
 * checks its bounds against that length. The remaining helpers wrap named routines for iterator
 * assignment, comparison, dereference and container teardown.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Maps a content token to a format by subtracting 48 and switching on the difference. Token 48
	/// gives Alphanumeric, 49 Numeric, 66 Binary (index 18), 71 GsmText (23), 72 Hex (24) and 80
	/// Packed (32), and indexes 20 to 22 also give Binary. Any other token, including one below 48
	/// whose index goes negative, falls to Unknown.
	/// </summary>
	internal static _ContentFormatTypes_ ContentTokenToContentType(byte Token)
	{
		_ContentFormatTypes_ result;
		int tokenIndex = Token;
		tokenIndex = tokenIndex - 48;
		switch (tokenIndex)
		{
			case 0:
				{
					return _ContentFormatTypes_.Alphanumeric;
				}
			case 1:
				{
					return _ContentFormatTypes_.Numeric;
				}
			case 18:
				{
					return _ContentFormatTypes_.Binary;
				}
			case 22:
				{
					result = _ContentFormatTypes_.Binary;
					break;
				}
			case 21:
				{
					result = _ContentFormatTypes_.Binary;
					break;
				}
			case 20:
				{
					result = _ContentFormatTypes_.Binary;
					break;
				}
			case 23:
				{
					result = _ContentFormatTypes_.GsmText;
					break;
				}
			case 24:
				{
					result = _ContentFormatTypes_.Hex;
					break;
				}
			case 32:
				{
					result = _ContentFormatTypes_.Packed;
					break;
				}
			default:
				{
					result = _ContentFormatTypes_.Unknown;
					break;
				}
		}
		return result;
	}
	
	/// <summary>
	/// Maps an address type to its scheme byte: Internet 2, Phone 1, X25 7 and Isdn 6. Generic,
	/// Switched56 and every unlisted type share 0, so a 0 cannot tell them apart.
	/// </summary>
	internal static byte AddrTypeToSchemeToken(_FlxSuiteAddressType_ AddrType)
	{
		byte result;
		_FlxSuiteAddressType_ addressType = AddrType;
		switch (addressType)
		{
			case _FlxSuiteAddressType_.Internet:
				{
					return 2;
				}
			case _FlxSuiteAddressType_.Phone:
				{
					result = 1;
					break;
				}
			case _FlxSuiteAddressType_.Generic:
				{
					result = 0;
					break;
				}
			case _FlxSuiteAddressType_.Switched56:
				{
					result = 0;
					break;
				}
			case _FlxSuiteAddressType_.X25:
				{
					result = 7;
					break;
				}
			case _FlxSuiteAddressType_.Isdn:
				{
					result = 6;
					break;
				}
			default:
				{
					result = 0;
					break;
				}
		}
		return result;
	}
	
	/// <summary>
	/// Each code here except ToneOnly's maps back to the same format in ContentTokenToContentType:
	/// Binary 66, Alphanumeric 48, Numeric 49, Hex 72, GsmText 71 and Packed 80. ToneOnly gives 7,
	/// which lies below 48 and so reads back as Unknown. Unlisted formats give 0.
	/// </summary>
	internal static byte ContentTypeToContentToken(_ContentFormatTypes_ Format)
	{
		byte result;
		_ContentFormatTypes_ format = Format;
		switch (format)
		{
			case _ContentFormatTypes_.Binary:
				{
					result = 66;
					break;
				}
			case _ContentFormatTypes_.Alphanumeric:
				{
					result = 48;
					break;
				}
			case _ContentFormatTypes_.Numeric:
				{
					result = 49;
					break;
				}
			case _ContentFormatTypes_.Hex:
				{
					result = 72;
					break;
				}
			case _ContentFormatTypes_.GsmText:
				{
					result = 71;
					break;
				}
			case _ContentFormatTypes_.ToneOnly:
				{
					result = 7;
					break;
				}
			case _ContentFormatTypes_.Packed:
				{
					result = 80;
					break;
				}
			default:
				{
					result = 0;
					break;
				}
		}
		return result;
	}
	
	unsafe internal static uint EncodeUARMsg(_FlxSuiteDecodedMsg_* decodedMsgP, byte* bufP, uint bufLen)
	{
		uint result = 0u;
		return result;
	}
	
	internal static void Spl_Init()
	{
	}
	
	internal static byte SplCBack_Rand8()
	{
		byte result = 204;
		return result;
	}
	
	/// <summary>
	/// Reads a big-endian base-128 integer. Each byte adds its low 7 bits below the bits read so
	/// far, and a set top bit means another byte follows. For bytes 0x81 0x05 the result is (1
	/// &lt;&lt; 7) | 5 = 133, and *Index moves on by 2. *Index is left just past the last byte
	/// read, so calls can run back to back over one buffer.
	/// </summary>
	unsafe internal static uint ExpandableInteger(byte* Data, uint* Index)
	{
		uint result = 0u;
		int dummy;
		do
		{
			result <<= 7;
			result |= (uint) ((Data[((int) (*Index))]) & 127);
			dummy = (Data[((int) (*Index))]) & 128;
			(*Index)++;
		}
		while (dummy != 0);
		return result;
	}
	
	/// <summary>
	/// Returns the output size Pack7_Decode needs, terminator included: (buflen*8 - 1)/7
	/// characters, one fewer when the first byte's top bit is set, plus one. For buflen 7 that is
	/// 55/7 = 7 characters, so 8, or 7 when the top bit is set. Only the first byte of buf is read.
	/// </summary>
	unsafe internal static uint Pack7_DecodeLen(byte* buf, int buflen)
	{
		int temp;
		uint Pack7_DecodeLen;
		int temp2;
		byte temp3 = *(buf);
		temp2 = ((buflen * 8) - 1);
		temp = (int) temp2 / 7;
		if (((temp3) & 128) != 0)
		{
			temp = temp - 1;
		}
		temp = temp + 1;
		Pack7_DecodeLen = (uint) temp;
		return Pack7_DecodeLen;
	}
	
	/// <summary>
	/// Unpacks 7-bit characters stored most significant bit first. The top bit of the first byte
	/// belongs to no character; when it is set, the character count drops by one. str must hold
	/// Pack7_DecodeLen bytes. The output ends with a NUL, and an empty or null buf yields an empty
	/// string.
	/// </summary>
	unsafe internal static void Pack7_Decode(byte* buf, int buflen, byte* str)
	{
		if (buflen == 0 || buf == null)
		{
			((sbyte*) str)[0] = 0;
		}
		else
		{
			byte temp;
			int shift;
			byte* inp = buf;
			byte* outp;
			int i;
			int msbset;
			int len;
			msbset = ((inp[0]) & 128);
			len = ((buflen * 8) - 1);
			len /= 7;
			if (msbset != 0)
			{
				len--;
			}
			outp = str;
			shift = 1;
			// shift tracks the bit position. In the else branch it is decremented first. At 6 down
			// to 1, a character is the low 7-shift bits of the current byte followed by the top
			// shift bits of the next byte. At 0 it is the low 7 bits of the current byte alone.
			// The shift == 0 branch takes the top 7 bits of the byte just reached and resets shift
			// to 7. With buflen 2, the characters are byte0 & 127 and byte1 >> 1.
			for (i = 0; i < len; i++)
			{
				if (shift == 0)
				{
					temp = (byte) ((inp[0]) >> 1);
					shift = 7;
				}
				else
				{
					shift -= 1;
					temp = (byte) (((uint) ((inp[0])) << shift));
					temp = (byte) ((uint) temp & 127);
					inp++;
					temp = (byte) ((uint) temp | (((uint) ((inp[0])) >> (8 - shift))));
				}
				outp[0] = temp;
				outp++;
			}
			((sbyte*) outp)[0] = 0;
		}
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool IsWrapped(TriPdu* pdu)
	{
		bool result = pdu->Wrap != 0;
		return result;
	}
	
	unsafe internal static uint GetHandle1(CSgfPdu_2Value* pdu)
	{
		uint result = (uint) ((pdu->Handle1));
		return result;
	}
	
	unsafe internal static uint GetHandle1(CSdiPdu_RspGeneral* pdu)
	{
		uint result = (uint) ((pdu->Handle1));
		return result;
	}
	
	unsafe internal static uint GetHandle1(CSdiPdu_RspObjNum* pdu)
	{
		uint result = (uint) ((pdu->Handle1));
		return result;
	}
	
	unsafe internal static void LookupPage(CSdiClient* client, sbyte* PageNameP, CSdiRspRx_ObjNum* RspP)
	{
	}
	
	unsafe internal static void ReleasePage(CSdiClient* client, uint PageNum, CSdiRspRx_General* RspP)
	{
	}
	
	unsafe internal static void LookupFile(CSdiClient* client, sbyte* FileNameP, CSdiRspRx_ObjNum* RspP)
	{
	}
	
	unsafe internal static void ReleaseFile(CSdiClient* client, uint PageNum, CSdiRspRx_General* RspP)
	{
	}
	
	unsafe internal static void Open(CSdiClient* client)
	{
	}
	
	unsafe internal static void Close(CSdiClient* client)
	{
	}
	
	/// <summary>
	/// The list pointer is the first pointer-sized field of the slot.
	/// </summary>
	unsafe internal static CSgfStringList* GetStringList(StringListSlot* slot)
	{
		CSgfStringList* result = *((CSgfStringList**) slot);
		return result;
	}
	
	/// <summary>
	/// Placement form: returns _Where unchanged and ignores size, so construction happens in memory
	/// the caller already holds.
	/// </summary>
	unsafe internal static void* @new(uint size, void* _Where)
	{
		void* result = (void*) (_Where);
		return result;
	}
	
	unsafe internal static void delete(void* ptr, void* place)
	{
	}
	
	unsafe internal static void SgfToXdr(double* value)
	{
	}
	
	unsafe internal static void SgfFromXdr(double* value)
	{
	}
	
	/// <summary>
	/// Zeroes the first two 32-bit words of the iterator base and returns it so the call can be
	/// chained.
	/// </summary>
	unsafe internal static std._Iterator_base* ClearIteratorBase(std._Iterator_base* iterator)
	{
		((int*) iterator)[0] = 0;
		((int*) iterator)[1] = 0;
		return iterator;
	}
	
	/// <summary>
	/// Encoded sizes here are fixed by type, not value: a double takes 8 bytes and a 32-bit integer
	/// takes 4.
	/// </summary>
	internal static uint XdrDoubleSize()
	{
		uint result = 8u;
		return result;
	}
	
	unsafe internal static uint XdrSize(double* Value)
	{
		uint result = 8u;
		return result;
	}
	
	internal static uint XdrSize(uint Value)
	{
		uint result = 4u;
		return result;
	}
	
	internal static uint XdrSize(int Value)
	{
		uint result = 4u;
		return result;
	}
	
	/// <summary>
	/// A bool adds no payload bytes. As the bool forms of InitUpdateSrc and InitUpdate show, its
	/// value travels in the type code.
	/// </summary>
	internal static uint XdrSize([MarshalAs(UnmanagedType.U1)] bool Value)
	{
		uint result = 0u;
		return result;
	}
	
	/// <summary>
	/// Counts the string plus its NUL, then rounds up to a multiple of 4 by adding 3 and clearing
	/// the low two bits. "abc" needs 4 bytes, "abcd" needs 8 and an empty string 4.
	/// </summary>
	unsafe internal static uint XdrSize(sbyte* ValueP)
	{
		uint result = (uint) ((((strlen(ValueP)) + 1u + 4u) - 1u) & (~((4u) - 1u)));
		return result;
	}
	
	/// <summary>
	/// Rounds Length up to a multiple of 4, with no terminator added: 5 gives 8, 8 stays 8 and 0
	/// gives 0.
	/// </summary>
	unsafe internal static uint XdrSize(byte* ValueP, uint Length)
	{
		uint result = (uint) (((Length + 4u) - 1u) & (~((4u) - 1u)));
		return result;
	}
	
	/// <summary>
	/// The page number sits in the first 32-bit slot, where InitUpdateSrc stores it.
	/// </summary>
	unsafe internal static uint GetPageNum(CSdiUpdateSrc* src)
	{
		uint result = (uint) (((int*) src)[0]);
		return result;
	}
	
	/// <summary>
	/// Applies SgfByteSwap in place to the six 32-bit words at offsets 0 to 20. It then swaps the
	/// two bytes of the 16-bit value at offset 26, so 0x1234 becomes 0x3412. Bytes 24 and 25 are
	/// left as they are.
	/// </summary>
	unsafe internal static void SwapLogCellToXdr(SdiLogCell* cell)
	{
		SgfByteSwap((uint*)(cell));
		SgfByteSwap((uint*)((((int)cell) + 4)));
		SgfByteSwap((uint*)((((int)cell) + 8)));
		SgfByteSwap((uint*)((((int)cell) + 12)));
		SgfByteSwap((uint*)((((int)cell) + 16)));
		SgfByteSwap((uint*)((((int)cell) + 20)));
		ushort temp;
		temp = *(ushort*)((((int)cell) + 26));
		((short*)((((int)cell) + 26)))[0] = (short) (((((int) temp) & 255) << 8) | ((((int) temp) & 65280) >> 8));
	}
	
	/// <summary>
	/// Has the same steps as SwapLogCellToXdr, so the two must change together if the cell layout
	/// changes.
	/// </summary>
	unsafe internal static void SwapLogCellFromXdr(SdiLogCell* cell)
	{
		SgfByteSwap((uint*)(cell));
		SgfByteSwap((uint*)((((int)cell) + 4)));
		SgfByteSwap((uint*)((((int)cell) + 8)));
		SgfByteSwap((uint*)((((int)cell) + 12)));
		SgfByteSwap((uint*)((((int)cell) + 16)));
		SgfByteSwap((uint*)((((int)cell) + 20)));
		ushort temp;
		temp = *(ushort*)((((int)cell) + 26));
		((short*)((((int)cell) + 26)))[0] = (short) (((((int) temp) & 255) << 8) | ((((int) temp) & 65280) >> 8));
	}
	
	/// <summary>
	/// Fills the message in place: FileNum goes in the first 32-bit slot, then the cell pointer and
	/// the text pointer go in the second and third pointer-sized slots. Only pointers are stored,
	/// so CellP and TextP must outlive the message.
	/// </summary>
	unsafe internal static CSdiLogMsg* InitLogMsg(CSdiLogMsg* msg, uint FileNum, sbyte* TextP, SdiLogCell* CellP)
	{
		((uint*) msg)[0] = (uint) FileNum;
		((SdiLogCell**) msg)[1] = CellP;
		((sbyte**) msg)[2] = TextP;
		return msg;
	}
	
	/// <summary>
	/// Every Xdr helper here reads the stream by index: slot 0 is the buffer pointer, 32-bit slot 1
	/// the current position and slot 2 the total length. Starting the position at 0 makes
	/// XdrCurrent return BufP.
	/// </summary>
	unsafe internal static CSdiXdrStream* InitXdrStream(CSdiXdrStream* stream, byte* BufP, uint Len)
	{
		((byte**) stream)[0] = BufP;
		((uint*) stream)[1] = 0u;
		((uint*) stream)[2] = Len;
		return stream;
	}
	
	/// <summary>
	/// The position is a byte count, so the result is BufP plus the bytes already skipped.
	/// </summary>
	unsafe internal static byte* XdrCurrent(CSdiXdrStream* stream)
	{
		byte* result = (((byte**) stream)[0]) + ((uint*) stream)[1];
		return result;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool XdrSkip(CSdiXdrStream* stream, uint Count)
	{
		bool result;
		if ((((uint*) stream)[1] + Count) > ((((uint*) stream)[2])))
		{
			result = false;
		}
		else
		{
			((uint*) stream)[1] = ((uint*) stream)[1] + Count;
			result = true;
		}
		return result;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool XdrCanRead(CSdiXdrStream* stream, uint Count)
	{
		bool result;
		if ((((uint*) stream)[1] + Count) > ((((uint*) stream)[2])))
		{
			result = false;
		}
		else
		{
			result = true;
		}
		return result;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool XdrGetString(CSdiXdrStream* stream, uint Offset, sbyte** sPP)
	{
		bool result;
		if (Offset >= ((((uint*) stream)[2])))
		{
			result = false;
		}
		else
		{
			uint Max;
			sbyte* P;
			Max = (((uint*) stream)[2]) - Offset;
			P = (((sbyte**) stream)[0]) + Offset;
			if (memchr((void*) P, 0, Max) != null)
			{
				((sbyte**) sPP)[0] = (((sbyte**) stream)[0]) + Offset;
				result = true;
			}
			else
			{
				result = false;
			}
		}
		return result;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool XdrGetData(CSdiXdrStream* stream, uint Offset, byte** DataPP, uint Length)
	{
		bool result;
		if ((Offset + Length) > ((((uint*) stream)[2])))
		{
			result = false;
		}
		else
		{
			((byte**) DataPP)[0] = (((byte**) stream)[0]) + Offset;
			result = true;
		}
		return result;
	}
	
	/// <summary>
	/// Writes an 8-byte header at DataP + *HeadOffsetP and moves *HeadOffsetP past it. It holds the
	/// field number through SgfByteSwapSC, then a 16-bit word with the type in the top 4 bits and
	/// the value length in the low 12. Last comes the value's offset, which is DataOffset plus the
	/// offset InitUpdateSrc recorded. Types above 15 and lengths above 4095 do not fit this
	/// packing.
	/// </summary>
	unsafe internal static void WriteUpdateHeader(CSdiUpdateSrc* src, byte* DataP, uint DataOffset, uint* HeadOffsetP)
	{
		ushort NData;
		ushort Temp;
		ushort LocalTemp;
		uint temp;
		temp = SgfByteSwapSC((((uint*) src)[1]));
		*((uint*) (DataP + (*HeadOffsetP))) = temp;
		// For example, type 3 with length 8 gives (3 << 12) + 8 = 0x3008.
		LocalTemp = (ushort) (((((uint*) src)[2]) << 12) + ((((ushort*) src)[6]) & 4095u));
		Temp = SgfByteSwapSC(LocalTemp);
		*((ushort*) (DataP + ((*HeadOffsetP) + 4))) = Temp;
		LocalTemp = (ushort) (DataOffset + (((ushort*) src)[7]));
		NData = SgfByteSwapSC(LocalTemp);
		*((ushort*) (DataP + ((*HeadOffsetP) + 6))) = NData;
		(*HeadOffsetP) += 8;
	}
	
	/// <summary>
	/// Every InitUpdateSrc overload uses this layout: 32-bit slots 0, 1 and 2 hold page, field and
	/// type, and 16-bit slots 6 and 7 hold the value length and its offset in DataP. Each overload
	/// writes its value at the current *DataLengthP and advances it, so successive calls append
	/// values into one data area. This overload copies the double's 8 bytes as given.
	/// </summary>
	unsafe internal static CSdiUpdateSrc* InitUpdateSrc(CSdiUpdateSrc* src, uint PageNum, uint FieldNum, double* Value, byte* DataP, uint* DataLengthP)
	{
		((int*) src)[2] = (int) SdiStatType.SdiF64;
		((uint*) src)[0] = PageNum;
		((uint*) src)[1] = FieldNum;
		((ushort*) src)[6] = 8;
		((ushort*) src)[7] = (ushort) (*DataLengthP);
		*((double*) (DataP + (*DataLengthP))) = (*Value);
		(*DataLengthP) += 8;
		return src;
	}
	
	/// <summary>
	/// The length field is one more than what SgfStrCpy returns. The cursor advances by that length
	/// plus 1, rounded up to 4, so if SgfStrCpy returns 3, the length field is 4 and the cursor
	/// moves 8.
	/// </summary>
	unsafe internal static CSdiUpdateSrc* InitUpdateSrc(CSdiUpdateSrc* src, uint PageNum, uint FieldNum, sbyte* ValueP, byte* DataP, uint* DataLengthP)
	{
		((int*) src)[2] = (int) SdiStatType.SdiF128;
		((uint*) src)[0] = PageNum;
		((uint*) src)[1] = FieldNum;
		((ushort*) src)[7] = (ushort) (*DataLengthP);
		((ushort*) src)[6] = (ushort) ((int) SgfStrCpy((sbyte*) (DataP + (*DataLengthP)), ValueP) + 1);
		(*DataLengthP) += (uint) (((((((ushort*) src)[6]) + 1) + 4) - 1) & ~(4 - 1));
		return src;
	}
	
	/// <summary>
	/// Copies ValueLen bytes and advances the cursor by ValueLen rounded up to 4, so 5 bytes move
	/// it 8. The next value therefore starts on a multiple of 4 whenever this one did. The stored
	/// length is only 16 bits wide.
	/// </summary>
	unsafe internal static CSdiUpdateSrc* InitUpdateSrc(CSdiUpdateSrc* src, uint PageNum, uint FieldNum, byte* ValueP, uint ValueLen, byte* DataP, uint* DataLengthP)
	{
		((int*) src)[2] = (int) SdiStatType.SdiF100;
		((uint*) src)[0] = PageNum;
		((uint*) src)[1] = FieldNum;
		((ushort*) src)[7] = (ushort) (*DataLengthP);
		SgfCpyMemBest((void*) (DataP + (*DataLengthP)), (void*) ValueP, ValueLen);
		((ushort*) src)[6] = (ushort) ValueLen;
		(*DataLengthP) += (uint) ((((((ushort*) src)[6]) + 4) - 1) & ~(4 - 1));
		return src;
	}
	
	/// <summary>
	/// The value is written through SgfByteSwapSC, and the cursor advances by the 4 recorded as its
	/// length.
	/// </summary>
	unsafe internal static CSdiUpdateSrc* InitUpdateSrc(CSdiUpdateSrc* src, uint PageNum, uint FieldNum, uint Value, byte* DataP, uint* DataLengthP)
	{
		((int*) src)[2] = (int) SdiStatType.SdiU32;
		((uint*) src)[0] = PageNum;
		((uint*) src)[1] = FieldNum;
		((ushort*) src)[6] = 4;
		((ushort*) src)[7] = (ushort) (*DataLengthP);
		*((uint*) (DataP + (*DataLengthP))) = SgfByteSwapSC(Value);
		(*DataLengthP) += ((ushort*) src)[6];
		return src;
	}
	
	/// <summary>
	/// Works like the uint overload; the value is reinterpreted as uint first, so -1 is passed on
	/// as 0xFFFFFFFF.
	/// </summary>
	unsafe internal static CSdiUpdateSrc* InitUpdateSrc(CSdiUpdateSrc* src, uint PageNum, uint FieldNum, int Value, byte* DataP, uint* DataLengthP)
	{
		((int*) src)[2] = (int) SdiStatType.SdiS32;
		((uint*) src)[0] = PageNum;
		((uint*) src)[1] = FieldNum;
		((ushort*) src)[6] = 4;
		((ushort*) src)[7] = (ushort) (*DataLengthP);
		*((uint*) (DataP + (*DataLengthP))) = SgfByteSwapSC((uint) Value);
		(*DataLengthP) += ((ushort*) src)[6];
		return src;
	}
	
	/// <summary>
	/// The value lives only in the type code. The length is 0, nothing is written to DataP and the
	/// cursor stays put, though its position is still recorded as the offset.
	/// </summary>
	unsafe internal static CSdiUpdateSrc* InitUpdateSrc(CSdiUpdateSrc* src, uint PageNum, uint FieldNum, [MarshalAs(UnmanagedType.U1)] bool Value, byte* DataP, uint* DataLengthP)
	{
		SdiStatType tempType = Value ? SdiStatType.SdiBITTRUE : SdiStatType.SdiBITFALSE;
		((int*) src)[2] = (int) tempType;
		((uint*) src)[0] = PageNum;
		((uint*) src)[1] = FieldNum;
		((ushort*) src)[6] = 0;
		((ushort*) src)[7] = (ushort) (*DataLengthP);
		return src;
	}
	
	/// <summary>
	/// Hands both iterators to oun and returns target so assignments can chain. The other
	/// AssignIterator overloads follow the same pattern, each with its own helper.
	/// </summary>
	unsafe internal static std.TreeSetContainer.iterator* AssignIterator(std.TreeSetContainer.iterator* target, std.TreeSetContainer.iterator* source)
	{
		oun((std.TreeSetContainer.const_iterator*) target, (std.TreeSetContainer.const_iterator*) source);
		std.TreeSetContainer.iterator* result = target;
		return result;
	}
	
	unsafe internal static std.TreeMapContainer.iterator* AssignIterator(std.TreeMapContainer.iterator* target, std.TreeMapContainer.iterator* source)
	{
		ouo((std.TreeMapContainer.const_iterator*) target, (std.TreeMapContainer.const_iterator*) source);
		std.TreeMapContainer.iterator* result = target;
		return result;
	}
	
	/// <summary>
	/// The buffer start is the pointer at byte 92 stepped back by the 32-bit count at byte 76.
	/// </summary>
	unsafe internal static byte* GetBufferStart(CSdiUpdateListSrc* list)
	{
		byte* result = (*(byte**) ((byte*) list + 92)) - (*(int*) ((byte*) list + 76));
		return result;
	}
	
	unsafe internal static uint GetTotalLength(CSdiUpdateListSrc* list)
	{
		uint result = list->mLen + (uint) (list->mCapacity);
		return result;
	}
	
	unsafe internal static uint GetUsedBytes(CSdiUpdateListSrc* list)
	{
		uint result = (uint) (list->mUsedBytes);
		return result;
	}
	
	unsafe internal static std.MultiSetContainer.MultiSetIterator* AssignIterator(std.MultiSetContainer.MultiSetIterator* target, std.MultiSetContainer.MultiSetIterator* source)
	{
		ovh((std.MultiSetContainer.MultiSetConstIterator*) target, (std.MultiSetContainer.MultiSetConstIterator*) source);
		std.MultiSetContainer.MultiSetIterator* result = target;
		return result;
	}
	
	unsafe internal static uint GetMessageLength(CSdiUpdateList* list)
	{
		uint result = (uint) (list->mMessageLength);
		return result;
	}
	
	/// <summary>
	/// InitUpdate and GetValue share this layout: 32-bit slots 0, 1 and 2 hold page, field and
	/// type, slot 3 holds a length (byte-array form only), and the value or pointer starts at byte
	/// 16. The pointer forms store only the pointer, so the caller's data must outlive the update.
	/// </summary>
	unsafe internal static CSdiUpdate* InitUpdate(CSdiUpdate* update, uint PageNum, uint FieldNum, double* Value)
	{
		((uint*) update)[0] = (uint) PageNum;
		((uint*) update)[1] = (uint) FieldNum;
		((int*) update)[2] = (int) SdiStatType.SdiF64;
		((double*) (((int*) update) + 4))[0] = (*Value);
		return update;
	}
	
	unsafe internal static CSdiUpdate* InitUpdate(CSdiUpdate* update, uint PageNum, uint FieldNum, sbyte* ValueP)
	{
		((uint*) update)[0] = (uint) PageNum;
		((uint*) update)[1] = (uint) FieldNum;
		((int*) update)[2] = (int) SdiStatType.SdiF128;
		((sbyte**) (((int*) update) + 4))[0] = ValueP;
		return update;
	}
	
	unsafe internal static CSdiUpdate* InitUpdate(CSdiUpdate* update, uint PageNum, uint FieldNum, byte* ValueP, uint Length)
	{
		((uint*) update)[0] = (uint) PageNum;
		((uint*) update)[1] = (uint) FieldNum;
		((int*) update)[2] = (int) SdiStatType.SdiF100;
		((byte**) (((int*) update) + 4))[0] = ValueP;
		((uint*) update)[3] = (uint) Length;
		return update;
	}
	
	unsafe internal static CSdiUpdate* InitUpdate(CSdiUpdate* update, uint PageNum, uint FieldNum, uint Value)
	{
		((uint*) update)[0] = (uint) PageNum;
		((uint*) update)[1] = (uint) FieldNum;
		((int*) update)[2] = (int) SdiStatType.SdiU32;
		((uint*) (((int*) update) + 4))[0] = (uint) Value;
		return update;
	}
	
	unsafe internal static CSdiUpdate* InitUpdate(CSdiUpdate* update, uint PageNum, uint FieldNum, int Value)
	{
		((uint*) update)[0] = (uint) PageNum;
		((uint*) update)[1] = (uint) FieldNum;
		((int*) update)[2] = (int) SdiStatType.SdiS32;
		((int*) (((int*) update) + 4))[0] = Value;
		return update;
	}
	
	/// <summary>
	/// No value slot is written; the type code alone carries true or false, which the bool GetValue
	/// reads back.
	/// </summary>
	unsafe internal static CSdiUpdate* InitUpdate(CSdiUpdate* update, uint PageNum, uint FieldNum, [MarshalAs(UnmanagedType.U1)] bool Value)
	{
		((uint*) update)[0] = (uint) PageNum;
		((uint*) update)[1] = (uint) FieldNum;
		if (!Value)
		{
			((int*) update)[2] = (int) (SdiStatType.SdiBITFALSE);
		}
		else
		{
			((int*) update)[2] = (int) (SdiStatType.SdiBITTRUE);
		}
		return update;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool GetValue(CSdiUpdate* update, bool* ValP)
	{
		bool result;
		SdiStatType tempType = (SdiStatType) (((int*) update)[2]);
		switch (tempType)
		{
			case SdiStatType.SdiBITFALSE:
				{
					((bool*) ValP)[0] = false;
					result = true;
					break;
				}
			case SdiStatType.SdiBITTRUE:
				{
					((bool*) ValP)[0] = true;
					result = true;
					break;
				}
			default:
				{
					result = false;
					break;
				}
		}
		return result;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool GetValue(CSdiUpdate* update, double* ValP)
	{
		bool result;
		if (((int*) update)[2] != ((int) SdiStatType.SdiF64))
		{
			result = false;
		}
		else
		{
			(*ValP) = ((double*) (((int*) update) + 4))[0];
			result = true;
		}
		return result;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool GetValue(CSdiUpdate* update, uint* ValP)
	{
		bool result;
		if (((int*) update)[2] != ((int) SdiStatType.SdiU32))
		{
			result = false;
		}
		else
		{
			(*ValP) = ((uint*) (((int*) update) + 4))[0];
			result = true;
		}
		return result;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool GetValue(CSdiUpdate* update, int* ValP)
	{
		bool result;
		if (((int*) update)[2] != ((int) SdiStatType.SdiS32))
		{
			result = false;
		}
		else
		{
			(*ValP) = ((int*) (((int*) update) + 4))[0];
			result = true;
		}
		return result;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool GetValue(CSdiUpdate* update, sbyte** ValPP)
	{
		bool result;
		if (((int*) update)[2] != ((int) SdiStatType.SdiF128))
		{
			result = false;
		}
		else
		{
			(*ValPP) = ((sbyte**) (((int*) update) + 4))[0];
			result = true;
		}
		return result;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool GetValue(CSdiUpdate* update, byte** ValPP, uint* LenP)
	{
		bool result;
		if (((int*) update)[2] != ((int) SdiStatType.SdiF100))
		{
			result = false;
		}
		else
		{
			(*ValPP) = ((byte**) (((int*) update) + 4))[0];
			(*LenP) = ((uint*) update)[3];
			result = true;
		}
		return result;
	}
	
	unsafe internal static std.SetContainer.SetIterator* AssignIterator(std.SetContainer.SetIterator* target, std.SetContainer.SetIterator* source)
	{
		owa((std.SetContainer.SetConstIterator*) target, (std.SetContainer.SetConstIterator*) source);
		std.SetContainer.SetIterator* result = target;
		return result;
	}
	
	unsafe internal static std.MapTreeContainer.iterator* AssignIterator(std.MapTreeContainer.iterator* target, std.MapTreeContainer.iterator* source)
	{
		owr((std.MapTreeContainer.const_iterator*) target, (std.MapTreeContainer.const_iterator*) source);
		std.MapTreeContainer.iterator* result = target;
		return result;
	}
	
	unsafe internal static std.MultiMapContainer.iterator* AssignIterator(std.MultiMapContainer.iterator* target, std.MultiMapContainer.iterator* source)
	{
		oxb((std.MultiMapContainer.const_iterator*) target, (std.MultiMapContainer.const_iterator*) source);
		std.MultiMapContainer.iterator* result = target;
		return result;
	}
	
	/// <summary>
	/// The encoded size is the 32-bit base value at byte 84, plus 8 bytes per entry counted at byte
	/// 32 and 28 per entry counted at byte 60. A base of 100 with counts 2 and 3 gives 100 + 16 +
	/// 84 = 200.
	/// </summary>
	unsafe internal static uint GetEncodedLength(CSdiLogMsgListSrc* list)
	{
		uint fileCount = (uint) (*(int*) ((byte*) list + 8 + 24));
		uint textCount = (uint) (*(int*) ((byte*) list + 36 + 24));
		uint result = (uint) (*(int*) ((byte*) list + 84)) + fileCount * 8u + textCount * 28u;
		return result;
	}
	
	unsafe internal static uint GetUsedBytes(CSdiLogMsgListSrc* list)
	{
		uint result = (uint) (list->mUsedBytes);
		return result;
	}
	
	unsafe internal static CSgfPool* GetPool(PoolHandle* handle)
	{
		CSgfPool* result = *((CSgfPool**) handle);
		return result;
	}
	
	/// <summary>
	/// The element count is the seventh 32-bit word of the container; the MultiSetContainer
	/// overload reads the sixth.
	/// </summary>
	unsafe internal static uint GetCount(std.TreeMapContainer* container)
	{
		uint result = (uint) (((int*) container)[6]);
		return result;
	}
	
	unsafe internal static std.ValueSlot* Dereference(std.TreeMapContainer.iterator* it)
	{
		std.ValueSlot* result = pey((std.TreeMapContainer.const_iterator*) it);
		return result;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool IsNotEqual(std.TreeMapContainer.const_iterator* it, std.TreeMapContainer.const_iterator* _Right)
	{
		bool result;
		int dummy;
		if (!oxw(it, _Right))
		{
			dummy = 1;
		}
		else
		{
			dummy = 0;
		}
		result = dummy != default(int);
		return result;
	}
	
	unsafe internal static uint GetCount(std.MultiSetContainer* container)
	{
		uint result = (uint) (((int*) container)[5]);
		return result;
	}
	
	unsafe internal static CSdiUpdate* Dereference(std.MultiSetContainer.MultiSetIterator* it)
	{
		CSdiUpdate* result = pch((std.MultiSetContainer.MultiSetConstIterator*) it);
		return result;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool IsEqual(std.MultiSetContainer.MultiSetConstIterator* it, std.MultiSetContainer.MultiSetConstIterator* _Right)
	{
		pci(it, _Right);
		bool result;
		int dummy;
		if (((int*) it)[2] == ((int*) _Right)[2])
		{
			dummy = 1;
		}
		else
		{
			dummy = 0;
		}
		result = dummy != default(int);
		return result;
	}
	
	unsafe internal static CSdiLogMsg* Dereference(std.SetContainer.SetIterator* it)
	{
		CSdiLogMsg* result = pcq((std.SetContainer.SetConstIterator*) it);
		return result;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool IsEqual(std.SetContainer.SetConstIterator* it, std.SetContainer.SetConstIterator* _Right)
	{
		pcr(it, _Right);
		bool result;
		int dummy;
		if (((int*) it)[2] == ((int*) _Right)[2])
		{
			dummy = 1;
		}
		else
		{
			dummy = 0;
		}
		result = dummy != default(int);
		return result;
	}
	
	unsafe internal static uint GetCount(std.MapTreeContainer* container)
	{
		uint result = (uint) (((int*) container)[6]);
		return result;
	}
	
	unsafe internal static uint GetCount(std.MultiMapContainer* container)
	{
		uint result = (uint) (((int*) container)[6]);
		return result;
	}
	
	unsafe internal static std.NodeValueB* Dereference(std.MapTreeContainer.iterator* it)
	{
		std.NodeValueB* result = pgz((std.MapTreeContainer.const_iterator*) it);
		return result;
	}
	
	/// <summary>
	/// Advances the iterator in place through pha and returns the same pointer, so it acts like a
	/// prefix increment.
	/// </summary>
	unsafe internal static std.MapTreeContainer.iterator* Increment(std.MapTreeContainer.iterator* it)
	{
		pha((std.MapTreeContainer.const_iterator*) it);
		std.MapTreeContainer.iterator* result = it;
		return result;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool IsNotEqual(std.MapTreeContainer.const_iterator* it, std.MapTreeContainer.const_iterator* _Right)
	{
		bool result;
		int dummy;
		if (!pdn(it, _Right))
		{
			dummy = 1;
		}
		else
		{
			dummy = 0;
		}
		result = dummy != default(int);
		return result;
	}
	
	unsafe internal static std.NodeValueA* Dereference(std.TreeSetContainer.iterator* it)
	{
		std.NodeValueA* result = phd((std.TreeSetContainer.const_iterator*) it);
		return result;
	}
	
	unsafe internal static std.TreeSetContainer.iterator* Increment(std.TreeSetContainer.iterator* it)
	{
		phe((std.TreeSetContainer.const_iterator*) it);
		std.TreeSetContainer.iterator* result = it;
		return result;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	unsafe internal static bool IsNotEqual(std.TreeSetContainer.const_iterator* it, std.TreeSetContainer.const_iterator* _Right)
	{
		bool result;
		int dummy;
		if (!pdq(it, _Right))
		{
			dummy = 1;
		}
		else
		{
			dummy = 0;
		}
		result = dummy != default(int);
		return result;
	}
	
	/// <summary>
	/// Copies the two values into the first two 32-bit words of the slot and returns it for
	/// chaining.
	/// </summary>
	unsafe internal static std.ValueSlot* InitValueSlot(std.ValueSlot* slot, uint* _Val1, uint* _Val2)
	{
		((uint*) slot)[0] = (*_Val1);
		((uint*) slot)[1] = (*_Val2);
		return slot;
	}
	
	unsafe internal static std.ValueSlot* Dereference(std.MultiMapContainer.iterator* it)
	{
		std.ValueSlot* result = phg((std.MultiMapContainer.const_iterator*) it);
		return result;
	}
	
	/// <summary>
	/// Each DestroyContainer overload tears down its container by casting it to the shared base and
	/// calling DestroyContainerBase.
	/// </summary>
	unsafe internal static void DestroyContainer(std.xb* container)
	{
		DestroyContainerBase((std._Container_base_secure*) container);
	}
	
	unsafe internal static void DestroyContainer(std.xg* container)
	{
		DestroyContainerBase((std._Container_base_secure*) container);
	}
	
	unsafe internal static void DestroyContainer(std.xi* container)
	{
		DestroyContainerBase((std._Container_base_secure*) container);
	}
	
	unsafe internal static void DestroyContainer(std.xj* container)
	{
		DestroyContainerBase((std._Container_base_secure*) container);
	}
	
	unsafe internal static void DestroyContainer(std.xm* container)
	{
		DestroyContainerBase((std._Container_base_secure*) container);
	}
	
	/// <summary>
	/// Passes target and source to mes as iterator bases and returns target. The other
	/// ResetPairHead methods do the same for their own types.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	unsafe internal static std.PairHeadB* ResetPairHeadB(std.PairHeadB* target, std.PairHeadB* source)
	{
		mes((std._Iterator_base*) target, (std._Iterator_base*) source);
		std.PairHeadB* result = target;
		return result;
	}
	
	unsafe internal static void DestroyContainer(std.xn* container)
	{
		DestroyContainerBase((std._Container_base_secure*) container);
	}
	
	[System.Runtime.CompilerServices.SpecialName]
	unsafe internal static std.PairHeadC* ResetPairHeadC(std.PairHeadC* target, std.PairHeadC* source)
	{
		mes((std._Iterator_base*) target, (std._Iterator_base*) source);
		std.PairHeadC* result = target;
		return result;
	}
	
	unsafe internal static void DestroyContainer(std.xo* container)
	{
		DestroyContainerBase((std._Container_base_secure*) container);
	}
	
	unsafe internal static void DestroyContainer(std.xp* container)
	{
		DestroyContainerBase((std._Container_base_secure*) container);
	}
	
	[System.Runtime.CompilerServices.SpecialName]
	unsafe internal static std.PairHeadE* ResetPairHeadE(std.PairHeadE* target, std.PairHeadE* source)
	{
		mes((std._Iterator_base*) target, (std._Iterator_base*) source);
		std.PairHeadE* result = target;
		return result;
	}
	
	unsafe internal static void DestroyContainer(std.MultiSetBase* container)
	{
		DestroyContainerBase((std._Container_base_secure*) container);
	}
	
	[System.Runtime.CompilerServices.SpecialName]
	unsafe internal static std.PairHeadG* ResetPairHeadG(std.PairHeadG* target, std.PairHeadG* source)
	{
		mes((std._Iterator_base*) target, (std._Iterator_base*) source);
		std.PairHeadG* result = target;
		return result;
	}
	
	unsafe internal static void DestroyContainer(std.SetTreeBase* container)
	{
		DestroyContainerBase((std._Container_base_secure*) container);
	}
	
	[System.Runtime.CompilerServices.SpecialName]
	unsafe internal static std.PairHeadH* ResetPairHeadH(std.PairHeadH* target, std.PairHeadH* source)
	{
		mes((std._Iterator_base*) target, (std._Iterator_base*) source);
		std.PairHeadH* result = target;
		return result;
	}
	
	[System.Runtime.CompilerServices.SpecialName]
	unsafe internal static std.PairHeadD* ResetPairHeadD(std.PairHeadD* target, std.PairHeadD* source)
	{
		mes((std._Iterator_base*) target, (std._Iterator_base*) source);
		std.PairHeadD* result = target;
		return result;
	}
	
	unsafe internal static void DestroyContainer(std.MapTreeBase* container)
	{
		DestroyContainerBase((std._Container_base_secure*) container);
	}
	
	unsafe internal static void DestroyContainer(std.MultiMapTreeBase* container)
	{
		DestroyContainerBase((std._Container_base_secure*) container);
	}
	
	[System.Runtime.CompilerServices.SpecialName]
	unsafe internal static std.PairHeadI* ResetPairHeadI(std.PairHeadI* target, std.PairHeadI* source)
	{
		mes((std._Iterator_base*) target, (std._Iterator_base*) source);
		std.PairHeadI* result = target;
		return result;
	}
}
