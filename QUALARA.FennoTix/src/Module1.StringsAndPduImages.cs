/*
 * Reads and writes fixed byte offsets inside native-layout objects. Narrow and wide strings keep a
 * length at offset 4 and a buffer pointer at offset 12; wide strings also keep an allocator
 * pointer at offset 0. Most string methods only choose the pointer and length to hand to
 * AssignRaw, AttachRaw, CompareBlocks or a find helper. PDU image methods come in decode/encode
 * pairs that perform identical in-place byte swaps, so exactly one of each should be applied per
 * direction. The Tri_ functions work on the shared task object in _TriPP_TaskP.
 */
using System;

static partial class Module1
{

	/// <summary>
	/// Copies another string's buffer and stored length through AssignRaw with release flag 1; the
	/// identity check keeps an object from being assigned from its own buffer.
	/// </summary>
	unsafe internal static AnsiString* Assign(AnsiString* self, AnsiString* s)
	{
		if (self != s)
		{
			AssignRaw(self, *(sbyte**)((byte*)s + 12), (uint)*(int*)((byte*)s + 4), 1);
		}
		return self;
	}

	/// <summary>
	/// A null source leaves the string untouched; otherwise the length is measured up to the
	/// terminator by the three-argument AssignRaw.
	/// </summary>
	unsafe internal static AnsiString* Assign(AnsiString* self, sbyte* s)
	{
		if (s != null)
		{
			AssignRaw(self, s, 1);
		}
		return self;
	}

	/// <summary>
	/// Same copy as Assign, but with release flag 0 and no identity check, so self and s may be the
	/// same object.
	/// </summary>
	unsafe internal static AnsiString* AssignWithoutRelease(AnsiString* self, AnsiString* s)
	{
		AssignRaw(self, *(sbyte**)((byte*)s + 12), (uint)*(int*)((byte*)s + 4), 0);
		return self;
	}

	/// <summary>
	/// Uses length 0 for null, otherwise measures up to the terminator; a null pointer is still
	/// passed on, together with length 0.
	/// </summary>
	unsafe internal static void AssignRaw(AnsiString* self, sbyte* s, int release)
	{
		uint len = 0U;
		if (s != null)
		{
			len = GetNarrowStringLength(s);
		}
		AssignRaw(self, s, len, release);
	}

	/// <summary>
	/// Measures like AssignRaw but hands the pointer to AttachRaw; null attaches with length 0.
	/// </summary>
	unsafe internal static AnsiString* Attach(AnsiString* self, sbyte* s)
	{
		uint len = 0U;
		if (s != null)
		{
			len = GetNarrowStringLength(s);
		}
		AnsiString* tempVar = AttachRaw(self, s, len);
		return tempVar;
	}

	/// <summary>
	/// Passes s's buffer and stored length to AttachRaw; s itself is not written here.
	/// </summary>
	unsafe internal static AnsiString* Attach(AnsiString* self, AnsiString* s)
	{
		AnsiString* tempVar = AttachRaw(self, *(sbyte**)((byte*)s + 12), (uint)*(int*)((byte*)s + 4));
		return tempVar;
	}

	/// <summary>
	/// The hash covers exactly the stored length, not the text up to a terminator.
	/// </summary>
	unsafe internal static uint Hash(AnsiString* self)
	{
		uint temp = GetStringSize(*(sbyte**)((byte*)self + 12), (uint)*(int*)((byte*)self + 4));
		return temp;
	}

	/// <summary>
	/// Reads the int at offset 4 as unsigned; IsEmpty tests the same field for zero.
	/// </summary>
	unsafe internal static uint Length(AnsiString* self)
	{
		uint temp = (uint)*(int*)((byte*)self + 4);
		return temp;
	}

	unsafe internal static bool IsEmpty(AnsiString* self)
	{
		bool temp = (*(int*)((byte*)self + 4) == 0 ? true : false);
		return temp;
	}

	/// <summary>
	/// GetBuffer and GetBuffer2 return the same stored pointer at offset 12.
	/// </summary>
	unsafe internal static sbyte* GetBuffer(AnsiString* self)
	{
		sbyte* temp = *(sbyte**)((byte*)self + 12);
		return temp;
	}

	unsafe internal static sbyte* GetBuffer2(AnsiString* self)
	{
		sbyte* temp = *(sbyte**)((byte*)self + 12);
		return temp;
	}

	/// <summary>
	/// Searches from position 0; the sbyte* overload measures the needle up to its terminator
	/// instead of using s's stored length.
	/// </summary>
	unsafe internal static int IndexOf(AnsiString* self, AnsiString* s)
	{
		int temp = IndexOf(self, *(sbyte**)((byte*)s + 12), 0U);
		return temp;
	}

	/// <summary>
	/// pos must not exceed the length, because length minus pos is computed unsigned. The result
	/// counts from the buffer start, not from pos: in "abcab", searching 'b' from 2 scans "cab",
	/// matches at buffer+4 and returns 4. No match gives Npos.
	/// </summary>
	unsafe internal static int IndexOf(AnsiString* self, sbyte c, uint pos)
	{
		int temp;
		sbyte* buffer = *(sbyte**)((byte*)self + 12);
		sbyte* begin = buffer + (int)pos;
		sbyte* tempVar = FindNarrowChar(begin, (int)c, (uint)*(int*)((byte*)self + 4) - pos);
		if (tempVar == null)
		{
			temp = Npos;
		}
		else
		{
			temp = (int)(tempVar - buffer);
		}
		return temp;
	}

	/// <summary>
	/// A non-null pointer returned by CopyNarrowBuffer is treated as the match and turned into an
	/// offset from the buffer start; null gives Npos.
	/// </summary>
	unsafe internal static int IndexOf(AnsiString* self, sbyte* s, uint pos)
	{
		int temp;
		sbyte* buffer = *(sbyte**)((byte*)self + 12);
		sbyte* begin = buffer + (int)pos;
		uint slen = GetNarrowStringLength(s);
		sbyte* tempVar = CopyNarrowBuffer(begin, s, slen);
		if (tempVar == null)
		{
			temp = Npos;
		}
		else
		{
			temp = (int)(tempVar - buffer);
		}
		return temp;
	}


	unsafe internal static int IndexOf(AnsiString* self, AnsiString* str, uint pos)
	{
		int temp = IndexOf(self, *(sbyte**)((byte*)str + 12), pos);
		return temp;
	}


	/// <summary>
	/// Unequal lengths return false without reading bytes; equal lengths go on to Compare.
	/// </summary>
	unsafe internal static bool IsEqual(AnsiString* self, AnsiString* s)
	{
		bool temp;
		if (*(int*)((byte*)self + 4) != *(int*)((byte*)s + 4))
		{
			temp = false;
		}
		else
		{
			int temp1;
			if (Compare(self, s) == 0)
			{
				temp1 = 1;
			}
			else
			{
				temp1 = 0;
			}
			temp = temp1 != 0;
		}
		return temp;
	}


	/// <summary>
	/// True only for a negative Compare result, so equal strings give false here and in IsGreater.
	/// </summary>
	unsafe internal static bool IsLess(AnsiString* self, AnsiString* s)
	{
		int temp;
		if (Compare(self, s) < 0)
		{
			temp = 1;
		}
		else
		{
			temp = 0;
		}
		bool temp2 = temp != 0;
		return temp2;
	}


	unsafe internal static bool IsGreater(AnsiString* self, AnsiString* s)
	{
		int temp;
		if (Compare(self, s) > 0)
		{
			temp = 1;
		}
		else
		{
			temp = 0;
		}
		bool temp2 = temp != 0;
		return temp2;
	}


	/// <summary>
	/// Negation of IsEqual, so it shares the length shortcut.
	/// </summary>
	unsafe internal static bool IsNotEqual(AnsiString* self, AnsiString* s)
	{
		int temp;
		if (!IsEqual(self, s))
		{
			temp = 1;
		}
		else
		{
			temp = 0;
		}
		bool temp2 = temp != 0;
		return temp2;
	}


	/// <summary>
	/// Returns negative, zero or positive. Two strings sharing one buffer pointer compare equal at
	/// once, without their lengths being read.
	/// </summary>
	unsafe internal static int Compare(AnsiString* self, AnsiString* s)
	{
		int result;
		sbyte* buffer = *(sbyte**)((byte*)self + 12);
		sbyte* other = *(sbyte**)((byte*)s + 12);
		if (buffer == other)
		{
			result = 0;
		}
		else
		{
			uint* otherLen = (uint*)((byte*)s + 4);
			uint* ownLen = (uint*)((byte*)self + 4);
			// On equal lengths shorter points at s's length, which holds the same value.
			uint* shorter;
			if (*otherLen > *ownLen)
			{
				shorter = ownLen;
			}
			else
			{
				shorter = otherLen;
			}
			// "abc" against "ab" compares 2 bytes, finds no difference, then returns 3 - 2 = 1, so
			// a string sorts after its own prefix.
			int temp = CompareBlocks(buffer, other, *shorter);
			if (temp == 0)
			{
				temp = *(int*)((byte*)self + 4) - *(int*)((byte*)s + 4);
			}
			result = temp;
		}
		return result;
	}


	unsafe internal static void Reset(AnsiString* self)
	{
	}

	/// <summary>
	/// Stores the given allocator, or the default one when null, at offset 0. It then zeroes the
	/// ints at 4 through 16 so Resize starts from an empty string, and calls Resize with len and c.
	/// </summary>
	unsafe internal static WideString* Initialize(WideString* self, uint len, char c, ACE_Allocator* the_allocator)
	{
		ACE_Allocator* temp;
		if (the_allocator != null)
		{
			temp = the_allocator;
		}
		else
		{
			temp = GetDefaultAllocator();
		}
		*(ACE_Allocator**)self = temp;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		*(int*)((byte*)self + 12) = 0;
		*(int*)((byte*)self + 16) = 0;
		Resize(self, len, c);
		return self;
	}


	/// <summary>
	/// Takes s's allocator, or the default if s has none, clears the fields, then copies s's buffer
	/// and stored length with release flag 1.
	/// </summary>
	unsafe internal static WideString* Initialize(WideString* self, WideString* s)
	{
		ACE_Allocator* temp;
		if (*(ACE_Allocator**)s != null)
		{
			temp = *(ACE_Allocator**)s;
		}
		else
		{
			temp = GetDefaultAllocator();
		}
		*(ACE_Allocator**)self = temp;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		*(int*)((byte*)self + 12) = 0;
		*(int*)((byte*)self + 16) = 0;
		AssignRaw(self, *(char**)((byte*)s + 12), (uint)*(int*)((byte*)s + 4), 1);
		return self;
	}


	/// <summary>
	/// Same setup with an explicit length; release is passed through as given.
	/// </summary>
	unsafe internal static WideString* Initialize(WideString* self, char* s, uint len, ACE_Allocator* the_allocator, int release)
	{
		ACE_Allocator* temp;
		if (the_allocator != null)
		{
			temp = the_allocator;
		}
		else
		{
			temp = GetDefaultAllocator();
		}
		*(ACE_Allocator**)self = temp;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		*(int*)((byte*)self + 12) = 0;
		*(int*)((byte*)self + 16) = 0;
		AssignRaw(self, s, len, release);
		return self;
	}


	/// <summary>
	/// Same setup, but AssignRaw measures s up to its terminator, using 0 when s is null.
	/// </summary>
	unsafe internal static WideString* Initialize(WideString* self, char* s, ACE_Allocator* the_allocator, int release)
	{
		ACE_Allocator* temp;
		if (the_allocator != null)
		{
			temp = the_allocator;
		}
		else
		{
			temp = GetDefaultAllocator();
		}
		*(ACE_Allocator**)self = temp;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		*(int*)((byte*)self + 12) = 0;
		*(int*)((byte*)self + 16) = 0;
		AssignRaw(self, s, release);
		return self;
	}


	/// <summary>
	/// Returns the address of element slot with no range check; CharPointerAt computes the same
	/// address.
	/// </summary>
	unsafe internal static char* CharAt(WideString* self, uint slot)
	{
		char* temp = *(char**)((byte*)self + 12) + (int)slot;
		return temp;
	}


	unsafe internal static char* CharPointerAt(WideString* self, uint slot)
	{
		char* temp = *(char**)((byte*)self + 12) + (int)slot;
		return temp;
	}


	/// <summary>
	/// Wide form of Assign; lengths are counted in chars.
	/// </summary>
	unsafe internal static WideString* Assign(WideString* self, WideString* s)
	{
		if (self != s)
		{
			AssignRaw(self, *(char**)((byte*)s + 12), (uint)*(int*)((byte*)s + 4), 1);
		}
		return self;
	}


	unsafe internal static WideString* Assign(WideString* self, char* s)
	{
		if (s != null)
		{
			AssignRaw(self, s, 1);
		}
		return self;
	}


	unsafe internal static WideString* AssignWithoutRelease(WideString* self, WideString* s)
	{
		AssignRaw(self, *(char**)((byte*)s + 12), (uint)*(int*)((byte*)s + 4), 0);
		return self;
	}


	unsafe internal static void AssignRaw(WideString* self, char* s, int release)
	{
		uint len = 0U;
		if (s != null)
		{
			len = GetWideStringLength(s);
		}
		AssignRaw(self, s, len, release);
	}


	unsafe internal static WideString* Attach(WideString* self, char* s)
	{
		uint len = 0U;
		if (s != null)
		{
			len = GetWideStringLength(s);
		}
		WideString* tempVar = AttachRaw(self, s, len);
		return tempVar;
	}


	unsafe internal static WideString* Attach(WideString* self, WideString* s)
	{
		WideString* tempVar = AttachRaw(self, *(char**)((byte*)s + 12), (uint)*(int*)((byte*)s + 4));
		return tempVar;
	}


	/// <summary>
	/// Hashes raw bytes: the char count is doubled, so a 5-char string passes 10 bytes to
	/// GetStringSize.
	/// </summary>
	unsafe internal static uint HashWide(WideString* self)
	{
		uint temp = GetStringSize((sbyte*)*(char**)((byte*)self + 12), (uint)(*(int*)((byte*)self + 4) * 2));
		return temp;
	}


	unsafe internal static uint Length(WideString* self)
	{
		uint temp = (uint)*(int*)((byte*)self + 4);
		return temp;
	}


	unsafe internal static bool IsEmpty(WideString* self)
	{
		bool temp = (*(int*)((byte*)self + 4) == 0 ? true : false);
		return temp;
	}


	unsafe internal static char* GetBuffer(WideString* self)
	{
		char* temp = *(char**)((byte*)self + 12);
		return temp;
	}


	unsafe internal static char* GetBuffer2(WideString* self)
	{
		char* temp = *(char**)((byte*)self + 12);
		return temp;
	}


	unsafe internal static int IndexOf(WideString* self, WideString* s)
	{
		int temp = IndexOf(self, *(char**)((byte*)s + 12), 0U);
		return temp;
	}


	/// <summary>
	/// As in the narrow overload, pos must not exceed the length; subtracting char pointers gives
	/// an offset in chars from the buffer start.
	/// </summary>
	unsafe internal static int IndexOf(WideString* self, char c, uint pos)
	{
		int temp;
		char* buffer = *(char**)((byte*)self + 12);
		char* begin = buffer + (int)pos;
		char* tempVar = FindWideChar(begin, c, (uint)*(int*)((byte*)self + 4) - pos);
		if (tempVar == null)
		{
			temp = Npos;
		}
		else
		{
			temp = (int)(tempVar - buffer);
		}
		return temp;
	}


	/// <summary>
	/// The needle is measured in chars up to its terminator; a non-null result from CopyWideBuffer
	/// becomes an offset in chars.
	/// </summary>
	unsafe internal static int IndexOf(WideString* self, char* s, uint pos)
	{
		int temp;
		char* buffer = *(char**)((byte*)self + 12);
		char* begin = buffer + (int)pos;
		uint slen = GetWideStringLength(s);
		char* tempVar = CopyWideBuffer(begin, s, slen);
		if (tempVar == null)
		{
			temp = Npos;
		}
		else
		{
			temp = (int)(tempVar - buffer);
		}
		return temp;
	}


	unsafe internal static int IndexOf(WideString* self, WideString* str, uint pos)
	{
		int temp = IndexOf(self, *(char**)((byte*)str + 12), pos);
		return temp;
	}


	/// <summary>
	/// Checks lengths first, exactly like the narrow IsEqual.
	/// </summary>
	unsafe internal static bool IsEqual(WideString* self, WideString* s)
	{
		bool temp;
		if (*(int*)((byte*)self + 4) != *(int*)((byte*)s + 4))
		{
			temp = false;
		}
		else
		{
			int temp1;
			if (Compare(self, s) == 0)
			{
				temp1 = 1;
			}
			else
			{
				temp1 = 0;
			}
			temp = temp1 != 0;
		}
		return temp;
	}


	unsafe internal static bool IsLess(WideString* self, WideString* s)
	{
		int temp;
		if (Compare(self, s) < 0)
		{
			temp = 1;
		}
		else
		{
			temp = 0;
		}
		bool temp2 = temp != 0;
		return temp2;
	}


	unsafe internal static bool IsGreater(WideString* self, WideString* s)
	{
		int temp;
		if (Compare(self, s) > 0)
		{
			temp = 1;
		}
		else
		{
			temp = 0;
		}
		bool temp2 = temp != 0;
		return temp2;
	}


	unsafe internal static bool IsNotEqual(WideString* self, WideString* s)
	{
		int temp;
		if (!IsEqual(self, s))
		{
			temp = 1;
		}
		else
		{
			temp = 0;
		}
		bool temp2 = temp != 0;
		return temp2;
	}


	/// <summary>
	/// Same shape as the narrow Compare, but order comes from CompareBlocks over raw bytes rather
	/// than from comparing char values.
	/// </summary>
	unsafe internal static int Compare(WideString* self, WideString* s)
	{
		int result;
		char* buffer = *(char**)((byte*)self + 12);
		char* other = *(char**)((byte*)s + 12);
		if (buffer == other)
		{
			result = 0;
		}
		else
		{
			uint* otherLen = (uint*)((byte*)s + 4);
			uint* ownLen = (uint*)((byte*)self + 4);
			uint* shorter;
			if (*otherLen > *ownLen)
			{
				shorter = ownLen;
			}
			else
			{
				shorter = otherLen;
			}
			// The shorter length is doubled to bytes: "ab" against "abc" compares 4 bytes, finds
			// no difference, then returns 2 - 3 = -1.
			int temp = CompareBlocks(buffer, other, *shorter * 2U);
			if (temp == 0)
			{
				temp = *(int*)((byte*)self + 4) - *(int*)((byte*)s + 4);
			}
			result = temp;
		}
		return result;
	}


	unsafe internal static void Reset(WideString* self)
	{
	}


	unsafe internal static void ResetNode(TreeNodes._Node* _Ptr)
	{
	}


	/// <summary>
	/// Orders two client names by memcmp over their first 8 bytes; names that differ only after
	/// those bytes compare as not less either way.
	/// </summary>
	unsafe internal static bool IsClientNameLess(std.ClientNameComparer* self, CTriTask.ClientName* _Left, CTriTask.ClientName* _Right)
	{
		bool temp;
		if (memcmp((void*)_Left, (void*)_Right, 8U) < 0)
		{
			temp = true;
		}
		else
		{
			temp = false;
		}
		return temp;
	}


	/// <summary>
	/// Returns a pointer, not a value; on a tie it returns t2.
	/// </summary>
	unsafe internal static uint* Max(uint* t1, uint* t2)
	{
		uint* temp;
		if (*t1 > *t2)
		{
			temp = t1;
		}
		else
		{
			temp = t2;
		}
		return temp;
	}


	/// <summary>
	/// On a tie this also returns t2, since t1 is chosen only when *t2 is strictly greater.
	/// </summary>
	unsafe internal static uint* Min(uint* t1, uint* t2)
	{
		uint* temp;
		if (*t2 > *t1)
		{
			temp = t1;
		}
		else
		{
			temp = t2;
		}
		return temp;
	}


	/// <summary>
	/// Returns self; c is not read.
	/// </summary>
	unsafe internal static std.bidirectional_iterator_tag* AsBidirectionalTag(std.bidirectional_iterator_tag* self, TreeSet.iterator* c)
	{
		std.bidirectional_iterator_tag* temp = self;
		return temp;
	}


	/// <summary>
	/// Casts to the const iterator so both iterator types must share one layout; returns self for
	/// chaining.
	/// </summary>
	unsafe internal static TreeSet.iterator* NormalizeIterator(TreeSet.iterator* self)
	{
		NormalizeConstIterator((TreeSet.const_iterator*)self);
		return self;
	}


	/// <summary>
	/// Takes bits 6 and 7 of the int at offset 16, giving 0 to 3: 0xC0 gives 3, 0x40 gives 1.
	/// </summary>
	unsafe internal static TriPdu.PduTypeValue GetPduType(TriPdu* self)
	{
		TriPdu.PduTypeValue temp = (TriPdu.PduTypeValue)(int)(((uint)*(int*)((byte*)self + 16) >> 6) & 3U);
		return temp;
	}


	/// <summary>
	/// Atomically increments the count at offset 260; Release only decrements the same field.
	/// </summary>
	unsafe internal static void AddRef(CTriEndpoint* self)
	{
		InterlockedIncrement((int*)((byte*)self + 260));
	}


	unsafe internal static void Release(CTriEndpoint* self)
	{
		InterlockedDecrement((int*)((byte*)self + 260));
	}


	/// <summary>
	/// Returns the address of the context embedded at offset 66468, not a pointer stored there.
	/// </summary>
	unsafe internal static ACE_SSL_Context* GetSslContext(CTriTask* self)
	{
		ACE_SSL_Context* temp = (ACE_SSL_Context*)((byte*)self + 66468);
		return temp;
	}


	unsafe internal static uint GetServerCount(CTriTask* self)
	{
		uint temp = (uint)*(int*)((byte*)self + 66596);
		return temp;
	}


	unsafe internal static uint GetClientCount(CTriTask* self)
	{
		uint temp = (uint)*(int*)((byte*)self + 66600);
		return temp;
	}


	/// <summary>
	/// Keeps a counted endpoint pointer at offset 8. Passing the current pointer does nothing. A
	/// new endpoint has its counters at 96 and 260 raised before the old one is decremented at 260
	/// and passed to ReleaseEndpoint; passing null just drops the old one.
	/// </summary>
	unsafe internal static void SetEndpoint(TriResponseReceiver* self, CTriEndpoint* EndpointP)
	{
		CTriEndpoint** current = (CTriEndpoint**)((byte*)self + 8);
		if (EndpointP != *current)
		{
			if (EndpointP != null)
			{
				InterlockedIncrement((int*)((byte*)EndpointP + 96));
				InterlockedIncrement((int*)((byte*)EndpointP + 260));
			}
			if (*current != null)
			{
				InterlockedDecrement((int*)((byte*)*current + 260));
				ReleaseEndpoint(*current);
			}
			*current = EndpointP;
		}
	}


	/// <summary>
	/// Running means only that the shared task pointer is non-null.
	/// </summary>
	unsafe internal static bool Tri_IsRunning()
	{
		int temp;
		if (_TriPP_TaskP != null)
		{
			temp = 1;
		}
		else
		{
			temp = 0;
		}
		bool tempVar = temp != 0;
		return tempVar;
	}

	/// <summary>
	/// Dereferences _TriPP_TaskP unchecked, so Tri_IsRunning must be true first. Sets context mode
	/// 6, then loads the certificate and key files with flag 1, and returns 0 whatever those calls
	/// return.
	/// </summary>
	unsafe internal static uint Tri_Ssl(sbyte* CertFileP, sbyte* KeyFileP)
	{
		ACE_SSL_Context* context = (ACE_SSL_Context*)((byte*)_TriPP_TaskP + 66468);
		SetContextMode(context, 6);
		LoadCertificate(context, CertFileP, 1);
		LoadPrivateKey(context, KeyFileP, 1);
		uint tempVar = 0U;
		return tempVar;
	}

	/// <summary>
	/// Reads the same field as GetServerCount on the shared task; needs a running task.
	/// </summary>
	unsafe internal static uint Tri_ServerCount()
	{
		uint tempVar = (uint)*(int*)((byte*)_TriPP_TaskP + 66596);
		return tempVar;
	}

	/// <summary>
	/// Reads the same field as GetClientCount on the shared task; needs a running task.
	/// </summary>
	unsafe internal static uint Tri_ClientCount()
	{
		uint tempVar = (uint)*(int*)((byte*)_TriPP_TaskP + 66600);
		return tempVar;
	}

	/// <summary>
	/// Copies the ushort at 128 and the int at 132, then the 128-byte name field at offset 0
	/// through SgfStrNCpy.
	/// </summary>
	unsafe internal static void CopyFrom(TriConnectUri* self, TriConnectUri* Uri)
	{
		*(ushort*)((byte*)self + 128) = *(ushort*)((byte*)Uri + 128);
		*(int*)((byte*)self + 132) = *(int*)((byte*)Uri + 132);
		SgfStrNCpy((sbyte*)self, (sbyte*)Uri, 128U);
	}

	/// <summary>
	/// Writes only the first 128 bytes; the fields at 128 and 132 are left alone.
	/// </summary>
	unsafe internal static void SetHostName(TriConnectUri* self, sbyte* HostNameP)
	{
		SgfStrNCpy((sbyte*)self, HostNameP, 128U);
	}

	/// <summary>
	/// The 256-byte limit given to vsprintf_s is the size assumed for _Dest.
	/// </summary>
	unsafe internal static int FormatToBuffer(OutputBuffer* _Dest, sbyte* _Format, sbyte* _ArgList)
	{
		int tempVar = vsprintf_s((sbyte*)_Dest, 256U, _Format, _ArgList);
		return tempVar;
	}

	/// <summary>
	/// Reverses the bytes of the 32-bit value at offset 32. Decode and encode are identical because
	/// a byte swap undoes itself, so applying both restores the original order.
	/// </summary>
	unsafe internal static bool DecodeImageOneValue(SgfPduImage_1Value* self)
	{
		SgfByteSwap((uint*)((byte*)self + 32));
		bool temp = true;
		return temp;
	}

	unsafe internal static bool EncodeImageOneValue(SgfPduImage_1Value* self)
	{
		SgfByteSwap((uint*)((byte*)self + 32));
		bool temp = true;
		return temp;
	}

	/// <summary>
	/// Swaps the two adjacent 32-bit values at 32 and 36.
	/// </summary>
	unsafe internal static bool DecodeImageTwoValue(SgfPduImage_2Value* self)
	{
		SgfByteSwap((uint*)((byte*)self + 32));
		SgfByteSwap((uint*)((byte*)self + 36));
		bool temp = true;
		return temp;
	}

	unsafe internal static bool EncodeImageTwoValue(SgfPduImage_2Value* self)
	{
		SgfByteSwap((uint*)((byte*)self + 32));
		SgfByteSwap((uint*)((byte*)self + 36));
		bool temp = true;
		return temp;
	}

	/// <summary>
	/// Swaps a 32-bit value at 32 and the 64-bit value directly after it at 36.
	/// </summary>
	unsafe internal static bool DecodeImage32And64(SgfPduImage_32And64* self)
	{
		SgfByteSwap((uint*)((byte*)self + 32));
		SgfByteSwap((ulong*)((byte*)self + 36));
		bool temp = true;
		return temp;
	}

	unsafe internal static bool EncodeImage32And64(SgfPduImage_32And64* self)
	{
		SgfByteSwap((uint*)((byte*)self + 32));
		SgfByteSwap((ulong*)((byte*)self + 36));
		bool temp = true;
		return temp;
	}

	unsafe internal static bool DecodeImageList(SgfPduImage_List* self)
	{
		bool tempVar;
		// The count at offset 32 must be checked before any entry is touched. At most 32 four-byte
		// entries fit from offset 36, ending at offset 164. The count is swapped to host order
		// first, so it is compared and used as the loop bound as a number.
		SgfByteSwap((uint*)((byte*)self + 32));
		if (*(uint*)((byte*)self + 32) > 32U)
		{
			tempVar = false;
		}
		else
		{
			// For example, a count of 3 swaps the entries at 36, 40 and 44.
			for (uint index = 0U; index != *(uint*)((byte*)self + 32); index++)
			{
				SgfByteSwap((uint*)((byte*)self + 36 + (int)(index * 4U)));
			}
			tempVar = true;
		}
		return tempVar;
	}

	unsafe internal static bool EncodeImageList(SgfPduImage_List* self)
	{
		// Encoding runs in the opposite order from decoding: the host-order count is checked and
		// bounds the loop, and is swapped to wire order last. A count above 32 returns false with
		// the frame left unchanged.
		bool tempVar;
		if (*(uint*)((byte*)self + 32) <= 32U)
		{
			for (uint index = 0U; index != *(uint*)((byte*)self + 32); index++)
			{
				SgfByteSwap((uint*)((byte*)self + 36 + (int)(index * 4U)));
			}
			SgfByteSwap((uint*)((byte*)self + 32));
			tempVar = true;
		}
		else
		{
			tempVar = false;
		}
		return tempVar;
	}

	/// <summary>
	/// String images hold no multi-byte numbers, so decoding changes nothing and returns true.
	/// </summary>
	unsafe internal static bool DecodeImageString(SgfPduImage_String* self)
	{
		bool tempVar = true;
		return tempVar;
	}

	/// <summary>
	/// Only the first 63 bytes are searched.
	/// </summary>
	unsafe internal static bool ValidateImageString(SgfPduImage_String* self)
	{
		// Succeeds when the 63 bytes of the string field at offset 32 hold a zero byte.
		bool tempVar = memchr((void*)((byte*)self + 32), 0, 63U) != null;
		return tempVar;
	}

	unsafe internal static bool DecodeImageTwoString(SgfPduImage_2String* self)
	{
		bool tempVar = true;
		return tempVar;
	}

	/// <summary>
	/// Both 63-byte fields, at 32 and at 95, must contain a zero byte; the second is not searched
	/// when the first fails.
	/// </summary>
	unsafe internal static bool ValidateImageTwoString(SgfPduImage_2String* self)
	{
		bool tempVar = memchr((void*)((byte*)self + 32), 0, 63U) != null
			&& memchr((void*)((byte*)self + 95), 0, 63U) != null;
		return tempVar;
	}

	/// <summary>
	/// Swaps only the value at 96; the string at 32 is left as is.
	/// </summary>
	unsafe internal static bool DecodeImageStringAndValue(SgfPduImage_StringAndValue* self)
	{
		SgfByteSwap((uint*)((byte*)self + 96));
		bool temp = true;
		return temp;
	}

	/// <summary>
	/// Swaps the value at 96 the same way DecodeImageStringAndValue does; the result depends only
	/// on the string at 32.
	/// </summary>
	unsafe internal static bool ValidateImageStringAndValue(SgfPduImage_StringAndValue* self)
	{
		SgfByteSwap((uint*)((byte*)self + 96));
		bool tempVar = memchr((void*)((byte*)self + 32), 0, 63U) != null;
		return tempVar;
	}

	/// <summary>
	/// Swaps the two values at 96 and 100, leaving the string unchanged.
	/// </summary>
	unsafe internal static bool DecodeImageStringAndTwoValue(SgfPduImage_StringAnd2Value* self)
	{
		SgfByteSwap((uint*)((byte*)self + 96));
		SgfByteSwap((uint*)((byte*)self + 100));
		bool temp = true;
		return temp;
	}

	/// <summary>
	/// Performs the same two swaps as the decode method; only the string check decides the result.
	/// </summary>
	unsafe internal static bool ValidateImageStringAndTwoValue(SgfPduImage_StringAnd2Value* self)
	{
		SgfByteSwap((uint*)((byte*)self + 96));
		SgfByteSwap((uint*)((byte*)self + 100));
		bool tempVar = memchr((void*)((byte*)self + 32), 0, 63U) != null;
		return tempVar;
	}

	/// <summary>
	/// Long string images need no swapping.
	/// </summary>
	unsafe internal static bool DecodeImageLongString(SgfPduImage_LongString* self)
	{
		bool tempVar = true;
		return tempVar;
	}

	/// <summary>
	/// The long string field is searched over 1023 bytes from offset 32.
	/// </summary>
	unsafe internal static bool ValidateImageLongString(SgfPduImage_LongString* self)
	{
		bool tempVar = memchr((void*)((byte*)self + 32), 0, 1023U) != null;
		return tempVar;
	}

	unsafe internal static bool DecodeImageTwoLongString(SgfPduImage_2LongString* self)
	{
		bool tempVar = true;
		return tempVar;
	}

	/// <summary>
	/// Both 1023-byte fields, at 32 and at 1055, must contain a zero byte.
	/// </summary>
	unsafe internal static bool ValidateImageTwoLongString(SgfPduImage_2LongString* self)
	{
		bool tempVar = memchr((void*)((byte*)self + 32), 0, 1023U) != null
			&& memchr((void*)((byte*)self + 1055), 0, 1023U) != null;
		return tempVar;
	}

	/// <summary>
	/// The value follows the long string field at offset 1056.
	/// </summary>
	unsafe internal static bool DecodeImageLongStringAndValue(SgfPduImage_LongStringAndValue* self)
	{
		SgfByteSwap((uint*)((byte*)self + 1056));
		bool temp = true;
		return temp;
	}

	/// <summary>
	/// Swaps the value at 1056 as decoding does; the result depends only on the long string check.
	/// </summary>
	unsafe internal static bool ValidateImageLongStringAndValue(SgfPduImage_LongStringAndValue* self)
	{
		SgfByteSwap((uint*)((byte*)self + 1056));
		bool tempVar = memchr((void*)((byte*)self + 32), 0, 1023U) != null;
		return tempVar;
	}

	/// <summary>
	/// Swaps the values at 1056 and 1060.
	/// </summary>
	unsafe internal static bool DecodeImageLongStringAndTwoValue(SgfPduImage_LongStringAnd2Value* self)
	{
		SgfByteSwap((uint*)((byte*)self + 1056));
		SgfByteSwap((uint*)((byte*)self + 1060));
		bool temp = true;
		return temp;
	}

	/// <summary>
	/// Same two swaps as the decode method; only the string check decides the result.
	/// </summary>
	unsafe internal static bool ValidateImageLongStringAndTwoValue(SgfPduImage_LongStringAnd2Value* self)
	{
		SgfByteSwap((uint*)((byte*)self + 1056));
		SgfByteSwap((uint*)((byte*)self + 1060));
		bool tempVar = memchr((void*)((byte*)self + 32), 0, 1023U) != null;
		return tempVar;
	}

	/// <summary>
	/// Takes bits 14 and 15 of the id, giving 0 to 3: 0x4000 gives 1, 0xC123 gives 3.
	/// </summary>
	internal static TriPdu.PduTypeValue GetPduTypeFromId(uint PduID)
	{
		TriPdu.PduTypeValue tempVar = (TriPdu.PduTypeValue)(int)((PduID >> 14) & 3U);
		return tempVar;
	}

	/// <summary>
	/// Trash PDUs have no numeric fields; decode and encode both return true without changes.
	/// </summary>
	unsafe internal static bool DecodeTrashPdu(CSgfTrashPdu* self, void* SPadP, uint SPadLen)
	{
		bool tempVar = true;
		return tempVar;
	}

	unsafe internal static bool EncodeTrashPdu(CSgfTrashPdu* self, void* SPadP, uint SPadLen)
	{
		bool tempVar = true;
		return tempVar;
	}

	unsafe internal static byte* GetTrashPadding(CSgfTrashPdu* self)
	{
		// Trash padding starts at offset 304 of the PDU.
		byte* temp = (byte*)self + 304;
		return temp;
	}

	unsafe internal static bool DecodePduOneValue(CSgfPdu_1Value* self, void* SPadP, uint SPadLen)
	{
		// The image is embedded at offset 312, so its value is at 312 + 32 = 344.
		SgfByteSwap((uint*)((byte*)self + 312 + 32));
		bool temp = true;
		return temp;
	}

	unsafe internal static bool EncodePduOneValue(CSgfPdu_1Value* self, void* SPadP, uint SPadLen)
	{
		SgfByteSwap((uint*)((byte*)self + 312 + 32));
		bool temp = true;
		return temp;
	}

	unsafe internal static byte* GetPduOneValuePadding(CSgfPdu_1Value* self)
	{
		byte* temp = (byte*)self + 344;
		return temp;
	}

	unsafe internal static bool DecodePduTwoValue(CSgfPdu_2Value* self, void* SPadP, uint SPadLen)
	{
		// Applies the same swaps as DecodeImageTwoValue to the image embedded at 312, touching
		// offsets 344 and 348.
		SgfPduImage_2Value* c = (SgfPduImage_2Value*)((byte*)self + 312);
		SgfByteSwap((uint*)((byte*)c + 32));
		SgfByteSwap((uint*)((byte*)c + 36));
		bool temp = true;
		return temp;
	}

	unsafe internal static bool EncodePduTwoValue(CSgfPdu_2Value* self, void* SPadP, uint SPadLen)
	{
		// Performs the same swaps as the decode method, since a byte swap undoes itself.
		SgfPduImage_2Value* c = (SgfPduImage_2Value*)((byte*)self + 312);
		SgfByteSwap((uint*)((byte*)c + 32));
		SgfByteSwap((uint*)((byte*)c + 36));
		bool temp = true;
		return temp;
	}

	unsafe internal static byte* GetPduTwoValuePadding(CSgfPdu_2Value* self)
	{
		byte* temp = (byte*)self + 344;
		return temp;
	}

	unsafe internal static bool DecodePdu32And64(CSgfPdu_32And64* self, void* SPadP, uint SPadLen)
	{
		// Swaps the 32-bit value at 344 and the 64-bit value at 348 of the embedded image.
		SgfPduImage_32And64* c = (SgfPduImage_32And64*)((byte*)self + 312);
		SgfByteSwap((uint*)((byte*)c + 32));
		SgfByteSwap((ulong*)((byte*)c + 36));
		bool temp = true;
		return temp;
	}

	unsafe internal static bool EncodePdu32And64(CSgfPdu_32And64* self, void* SPadP, uint SPadLen)
	{
		// Performs the same swaps as DecodePdu32And64.
		SgfPduImage_32And64* c = (SgfPduImage_32And64*)((byte*)self + 312);
		SgfByteSwap((uint*)((byte*)c + 32));
		SgfByteSwap((ulong*)((byte*)c + 36));
		bool temp = true;
		return temp;
	}
}
