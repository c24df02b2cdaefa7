/*
 * Wraps native records and row collections in managed classes that read and write fields through
 * raw pointers at fixed byte offsets. Each *Cltn class holds a pointer to a native collection,
 * reports its current and maximum row counts, and passes AddRow to a matching Module1 function.
 * Each *Val class holds a pointer to one native record and to its collection, and maps the
 * record's bytes to typed properties. Nothing is cached, so every property read goes back to
 * native memory. Most members throw ObjectDisposedException once m_Disposed is set, and each
 * Dispose* method suppresses finalization before calling FreeNative.
 */
using System;
using System.Runtime.InteropServices;

namespace QUALARA.FennoTix
{
    public partial class DpiAccountCltn : IDisposable
    {
        /// <summary>
        /// Once true, every public member of this class throws ObjectDisposedException, with
        /// ToString() as the object name, instead of dereferencing m_CltnP.
        /// </summary>
        private bool m_Disposed;
        /// <summary>
        /// Base address of the native account collection. Each count is read at base plus a fixed
        /// byte offset, so the offsets must match the native layout exactly.
        /// </summary>
        unsafe private AccountCollection* m_CltnP;
        /// <summary>
        /// Reads the unsigned 32-bit value at byte offset 20 and widens it to long, so the result
        /// is never negative. For example, bytes holding 0xFFFFFFFF give 4294967295, not -1.
        /// </summary>
        unsafe public long CurRowCnt
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(uint*)((long)m_CltnP + 20);
            }
        }
        /// <summary>
        /// Stored 4 bytes before the current count, at offset 16. Both counts are re-read on every
        /// access, so two reads can differ if AddRow runs in between.
        /// </summary>
        unsafe public long MaxRowCnt
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(uint*)((long)m_CltnP + 16);
            }
        }
        /// <summary>
        /// Hands the native pointer to Module1.AccountCollection_AddRow. The wrapper keeps no count
        /// of its own, so CurRowCnt read afterwards shows whatever the native side recorded.
        /// </summary>
        unsafe public void AddRow()
        {
            if (m_Disposed)
                throw new ObjectDisposedException(ToString());

            Module1.AccountCollection_AddRow(m_CltnP);
        }
        /// <summary>
        /// Gives code inside the assembly the raw collection pointer, without the m_Disposed check
        /// that the public members make.
        /// </summary>
        unsafe internal AccountCollection* GetCltn()
        {
            return m_CltnP;
        }
        /// <summary>
        /// Finalization is suppressed before FreeNative runs, so the finalizer stays cancelled even
        /// if FreeNative throws.
        /// </summary>
        protected void DisposeAccounts()
        {
            GC.SuppressFinalize(this);
            FreeNative();
        }
    }

    public partial class DpiAccountVal : IDisposable
    {
        private bool m_Disposed;
        /// <summary>
        /// Base address of one native account record. The properties below read offsets 4 through
        /// 72 of it.
        /// </summary>
        unsafe private DpiAccount* m_AccountP;
        unsafe private AccountCollection* m_CltnP;
        /// <summary>
        /// Unsigned 32-bit value at offset 4, widened to long, so the range is 0 to 4294967295.
        /// </summary>
        unsafe public long AccountId
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(uint*)((long)m_AccountP + 4);
            }
        }
        /// <summary>
        /// Decodes the bytes from offset 8 up to the first zero byte into a new string on each
        /// call. Password starts at 40, so this field spans 32 bytes of the record.
        /// </summary>
        unsafe public string Name
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return new string((sbyte*)((long)m_AccountP + 8));
            }
        }
        /// <summary>
        /// Zero-terminated text from offset 40. Owner begins at 72, leaving this field 32 bytes.
        /// </summary>
        unsafe public string Password
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return new string((sbyte*)((long)m_AccountP + 40));
            }
        }
        /// <summary>
        /// Zero-terminated text from offset 72, the last field this class reads in the account
        /// record.
        /// </summary>
        unsafe public string Owner
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return new string((sbyte*)((long)m_AccountP + 72));
            }
        }
        /// <summary>
        /// Same order as the other disposers: cancel finalization first, then call FreeNative.
        /// </summary>
        protected void DisposeAccount()
        {
            GC.SuppressFinalize(this);
            FreeNative();
        }
    }
}

namespace QUALARA.FennoTix
{
    public partial class DpiDeviceCltn : IDisposable
    {
        /// <summary>
        /// Set elsewhere. Once true, CurRowCnt, MaxRowCnt and AddRow throw instead of touching
        /// m_CltnP.
        /// </summary>
        private bool m_Disposed;
        /// <summary>
        /// Base address of the native device collection. Its row counts sit at the same offsets as
        /// in the other collection wrappers.
        /// </summary>
        unsafe private DeviceCollection* m_CltnP;
        /// <summary>
        /// Unsigned 32-bit count at offset 20, widened to long.
        /// </summary>
        unsafe public long CurRowCnt
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(uint*)((long)m_CltnP + 20);
            }
        }
        /// <summary>
        /// Unsigned 32-bit capacity at offset 16, read fresh on each call.
        /// </summary>
        unsafe public long MaxRowCnt
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(uint*)((long)m_CltnP + 16);
            }
        }
        /// <summary>
        /// Passes the native pointer to Module1.DeviceCollection_AddRow. Counts read afterwards
        /// come straight from native memory.
        /// </summary>
        unsafe public void AddRow()
        {
            if (m_Disposed)
                throw new ObjectDisposedException(ToString());

            Module1.DeviceCollection_AddRow(m_CltnP);
        }
        /// <summary>
        /// Returns the pointer as held, with no disposed check.
        /// </summary>
        unsafe internal DeviceCollection* GetCltn()
        {
            return m_CltnP;
        }
        /// <summary>
        /// Cancels finalization, then calls FreeNative.
        /// </summary>
        protected void DisposeDevices()
        {
            GC.SuppressFinalize(this);
            FreeNative();
        }
    }

    public partial class DpiDeviceVal : IDisposable
    {
        private bool m_Disposed;
        /// <summary>
        /// Base address of one native device record. The properties below cover offsets 4 through
        /// 272.
        /// </summary>
        unsafe private DpiDevice* m_DeviceP;
        unsafe private DeviceCollection* m_CltnP;
        /// <summary>
        /// DeviceId is the unsigned 32-bit value at offset 4, widened to long.
        /// </summary>
        unsafe public long DeviceId
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(uint*)((long)m_DeviceP + 4);
            }
        }
        /// <summary>
        /// Hix sits at offset 112. ScanGroup, ModelId and AcctKey follow at 4-byte steps (116, 120,
        /// 124), each unsigned and widened to long.
        /// </summary>
        unsafe public long Hix
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(uint*)((long)m_DeviceP + 112);
            }
        }
        unsafe public long ScanGroup
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(uint*)((long)m_DeviceP + 116);
            }
        }
        unsafe public long ModelId
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(uint*)((long)m_DeviceP + 120);
            }
        }
        unsafe public long AcctKey
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(uint*)((long)m_DeviceP + 124);
            }
        }
        /// <summary>
        /// A signed 32-bit bit set at offset 136. The setter stores the enum's integer value as
        /// given, undefined bits included, and the getter casts it back without checking.
        /// </summary>
        unsafe public DpiDevFlag Flags
        {
            set
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                *(int*)((long)m_DeviceP + 136) = (int)value;
            }
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return (DpiDevFlag)(*(int*)((long)m_DeviceP + 136));
            }
        }
        /// <summary>
        /// Unsigned 32-bit value at offset 140, just after Flags.
        /// </summary>
        unsafe public long ServicePlan
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(uint*)((long)m_DeviceP + 140);
            }
        }
        /// <summary>
        /// CmiAppId is at offset 208 and CanGroupId at 212, both unsigned 32-bit values widened to
        /// long.
        /// </summary>
        unsafe public long CmiAppId
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(uint*)((long)m_DeviceP + 208);
            }
        }
        unsafe public long CanGroupId
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(uint*)((long)m_DeviceP + 212);
            }
        }
        /// <summary>
        /// Copies exactly 10 bytes, offsets 216 to 225, into a new char array on each call. Each
        /// byte becomes the char with the same code (0–255), and zero bytes are copied as '\0'
        /// rather than ending the copy. Changing the returned array does not reach native memory.
        /// </summary>
        unsafe public char[] OtaPrgPw
        {
            get
            {
                int _Index;
                char[] _ValueLocal = null;
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                int _EndIdx = 10;
                _ValueLocal = new char[_EndIdx];
                for (_Index = 0; _Index < _EndIdx; _Index += 1)
                    _ValueLocal[_Index] = (char)(*(byte*)((long)m_DeviceP + 216 + _Index));
                return _ValueLocal;
            }
        }
        /// <summary>
        /// Same 10-byte copy from offsets 226 to 235, directly after OtaPrgPw. The loop bound is
        /// the literal 10, which equals _EndIdx.
        /// </summary>
        unsafe public char[] OtaRelPw
        {
            get
            {
                int _Index;
                char[] _ValueLocal = null;
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                int _EndIdx = 10;
                _ValueLocal = new char[_EndIdx];
                for (_Index = 0; _Index < 10; _Index += 1)
                    _ValueLocal[_Index] = (char)(*(byte*)((long)m_DeviceP + 226 + _Index));
                return _ValueLocal;
            }
        }
        /// <summary>
        /// Unsigned 16-bit value at offset 236, so the range is 0 to 65535.
        /// </summary>
        unsafe public long MaxIbLen
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(ushort*)((long)m_DeviceP + 236);
            }
        }
        /// <summary>
        /// Mode occupies the single byte at 238. The getter reads that byte as unsigned before
        /// casting it to the enum.
        /// </summary>
        unsafe public DpiDevModeType Mode
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return (DpiDevModeType)(*(byte*)((long)m_DeviceP + 238));
            }
            // Narrows the enum through int to sbyte. In an unchecked context the low 8 bits are
            // kept, so 200 is stored as bit pattern 0xC8 and the byte-based getter returns 200
            // again.
            set
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                *(sbyte*)((long)m_DeviceP + 238) = (sbyte)(int)value;
            }
        }
        /// <summary>
        /// Read-only byte at offset 239, cast to the enum without validation.
        /// </summary>
        unsafe public DpiDevStateType State
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return (DpiDevStateType)(*(byte*)((long)m_DeviceP + 239));
            }
        }
        /// <summary>
        /// Raw byte at offset 240, read and written without conversion.
        /// </summary>
        unsafe public byte DeviceSubState
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(byte*)((long)m_DeviceP + 240);
            }
            set
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                *(byte*)((long)m_DeviceP + 240) = value;
            }
        }
        /// <summary>
        /// EbRl is at offset 243, after Priority (241) and OtapState (242), so the record's byte
        /// order differs from the order of the properties here.
        /// </summary>
        unsafe public byte EbRl
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(byte*)((long)m_DeviceP + 243);
            }
            set
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                *(byte*)((long)m_DeviceP + 243) = value;
            }
        }
        /// <summary>
        /// Raw byte at offset 241, between DeviceSubState and OtapState.
        /// </summary>
        unsafe public byte Priority
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(byte*)((long)m_DeviceP + 241);
            }
            set
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                *(byte*)((long)m_DeviceP + 241) = value;
            }
        }
        /// <summary>
        /// Read-only byte at offset 242, cast to the enum.
        /// </summary>
        unsafe public DpiDevOtapType OtapState
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return (DpiDevOtapType)(*(byte*)((long)m_DeviceP + 242));
            }
        }
        /// <summary>
        /// Starts a run of consecutive unsigned 32-bit fields at 244, 248, 252, 256, 260, 264 and
        /// 268: CanMsgSif through RxpDevParam2. Each is widened to long.
        /// </summary>
        unsafe public long CanMsgSif
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(uint*)((long)m_DeviceP + 244);
            }
        }
        /// <summary>
        /// Unsigned 32-bit value at offset 248.
        /// </summary>
        unsafe public long OtapDeadline
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(uint*)((long)m_DeviceP + 248);
            }
        }
        /// <summary>
        /// Unsigned 32-bit value at offset 252.
        /// </summary>
        unsafe public long ShDataSif
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(uint*)((long)m_DeviceP + 252);
            }
        }
        /// <summary>
        /// Unsigned 32-bit value at offset 256.
        /// </summary>
        unsafe public long Msn_Fwd
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(uint*)((long)m_DeviceP + 256);
            }
        }
        /// <summary>
        /// Unsigned 32-bit value at offset 260.
        /// </summary>
        unsafe public long Msn_Rev
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(uint*)((long)m_DeviceP + 260);
            }
        }
        /// <summary>
        /// Unsigned 32-bit value at offset 264.
        /// </summary>
        unsafe public long RxpDevParam1
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(uint*)((long)m_DeviceP + 264);
            }
        }
        /// <summary>
        /// Unsigned 32-bit value at offset 268, the last 4-byte field in the run.
        /// </summary>
        unsafe public long RxpDevParam2
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(uint*)((long)m_DeviceP + 268);
            }
        }
        /// <summary>
        /// One byte at offset 272, read unsigned. The setter narrows through int to sbyte the same
        /// way the Mode setter does.
        /// </summary>
        unsafe public DpiRxpDevFlag RxpDevFlags
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return (DpiRxpDevFlag)(*(byte*)((long)m_DeviceP + 272));
            }
            set
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                *(sbyte*)((long)m_DeviceP + 272) = (sbyte)(int)value;
            }
        }
        /// <summary>
        /// Zero-terminated text from offset 8. LastName starts at 24, so this field spans 16 bytes.
        /// </summary>
        unsafe public string FirstName
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return new string((sbyte*)((long)m_DeviceP + 8));
            }
        }
        /// <summary>
        /// Zero-terminated text from offset 24. SerialNum at 40 bounds it to 16 bytes.
        /// </summary>
        unsafe public string LastName
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return new string((sbyte*)((long)m_DeviceP + 24));
            }
        }
        /// <summary>
        /// Zero-terminated text from offset 40. DisplayLine1 at 60 leaves it 20 bytes.
        /// </summary>
        unsafe public string SerialNum
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return new string((sbyte*)((long)m_DeviceP + 40));
            }
        }
        /// <summary>
        /// Zero-terminated text from offset 60, spanning 26 bytes up to DisplayLine2 at 86.
        /// </summary>
        unsafe public string DisplayLine1
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return new string((sbyte*)((long)m_DeviceP + 60));
            }
        }
        /// <summary>
        /// Zero-terminated text from offset 86. The next field read by this class is Hix at 112, so
        /// this field also spans 26 bytes.
        /// </summary>
        unsafe public string DisplayLine2
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return new string((sbyte*)((long)m_DeviceP + 86));
            }
        }
        /// <summary>
        /// Cancels finalization, then calls FreeNative.
        /// </summary>
        protected void DisposeDevice()
        {
            GC.SuppressFinalize(this);
            FreeNative();
        }
    }
}

namespace QUALARA.FennoTix
{
    public partial class DpiAliasCltn : IDisposable
    {
        private bool m_Disposed;
        /// <summary>
        /// Base address of the native alias collection. Row counts are at offsets 16 and 20 like
        /// the other collections.
        /// </summary>
        unsafe private AliasCollection* m_CltnP;
        /// <summary>
        /// Unsigned 32-bit count at offset 20, widened to long.
        /// </summary>
        unsafe public long CurRowCnt
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(uint*)((long)m_CltnP + 20);
            }
        }
        /// <summary>
        /// Unsigned 32-bit capacity at offset 16.
        /// </summary>
        unsafe public long MaxRowCnt
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(uint*)((long)m_CltnP + 16);
            }
        }
        /// <summary>
        /// Delegates to Module1.AliasCollection_AddRow with the collection pointer.
        /// </summary>
        unsafe public void AddRow()
        {
            if (m_Disposed)
                throw new ObjectDisposedException(ToString());

            Module1.AliasCollection_AddRow(m_CltnP);
        }
        /// <summary>
        /// Returns the pointer as held, with no disposed check.
        /// </summary>
        unsafe internal AliasCollection* GetCltn()
        {
            return m_CltnP;
        }
        /// <summary>
        /// Cancels finalization before FreeNative.
        /// </summary>
        protected void DisposeAliases()
        {
            GC.SuppressFinalize(this);
            FreeNative();
        }
    }

    public partial class DpiAliasVal : IDisposable
    {
        private bool m_Disposed;
        /// <summary>
        /// Base address of one alias record, read at offsets 4 through 78.
        /// </summary>
        unsafe private DpiAlias* m_AliasP;
        unsafe private AliasCollection* m_CltnP;
        /// <summary>
        /// Zero-terminated text starting at offset 9, the byte right after the one-byte type code
        /// at 8. Primary at 74 follows, so this field spans 65 bytes.
        /// </summary>
        unsafe public string AliasId
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return new string((sbyte*)((long)m_AliasP + 9));
            }
        }
        /// <summary>
        /// Unsigned 32-bit value at offset 4.
        /// </summary>
        unsafe public long IdKey
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(uint*)((long)m_AliasP + 4);
            }
        }
        /// <summary>
        /// Write-only: there is no getter. It stores a one-byte code at offset 8, with Imsi giving
        /// 0, Isa giving 1, and any other value, including one outside the enum, giving 2.
        /// </summary>
        unsafe public DpiAliasType Type
        {
            set
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                switch (value)
                {
                    case DpiAliasType.Imsi:

                        *(sbyte*)((long)m_AliasP + 8) = 0;
                        break;
                    case DpiAliasType.Isa:

                        *(sbyte*)((long)m_AliasP + 8) = 1;
                        break;
                    default:

                        *(sbyte*)((long)m_AliasP + 8) = 2;
                        break;
                }
            }
        }
        /// <summary>
        /// Primary is the byte at offset 74. The getter treats any nonzero byte as true, so a
        /// stored 5 reads as true.
        /// </summary>
        unsafe public bool Primary
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(byte*)((long)m_AliasP + 74) != 0;
            }
            // Writes exactly 1 for true and 0 for false. The U1 attributes marshal the bool as a
            // single byte for interop callers.
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                int _Numb;
                if (value)
                    _Numb = 1;
                else
                    _Numb = 0;
                *(sbyte*)((long)m_AliasP + 74) = (sbyte)_Numb;
            }
        }
        /// <summary>
        /// Signed 32-bit value spanning bytes 75 to 78, directly after the Primary byte. Both
        /// directions convert between the enum and int without checking.
        /// </summary>
        unsafe public DpiAliasSecurityFlags SecurityFlags
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return (DpiAliasSecurityFlags)(*(int*)((long)m_AliasP + 75));
            }
            set
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                *(int*)((long)m_AliasP + 75) = (int)value;
            }
        }
        protected void DisposeAlias()
        {
            GC.SuppressFinalize(this);
            FreeNative();
        }
    }
}

namespace QUALARA.FennoTix
{
    public partial class DpiServicePlanCltn : IDisposable
    {
        private bool m_Disposed;
        /// <summary>
        /// The service plan collection is addressed through a MapEntry pointer. Its counts are read
        /// at offsets 16 and 20.
        /// </summary>
        unsafe private MapEntry* m_CltnP;
        /// <summary>
        /// Unsigned 32-bit count at offset 20, widened to long.
        /// </summary>
        unsafe public long CurRowCnt
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(uint*)((long)m_CltnP + 20);
            }
        }
        /// <summary>
        /// Unsigned 32-bit capacity at offset 16.
        /// </summary>
        unsafe public long MaxRowCnt
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(uint*)((long)m_CltnP + 16);
            }
        }
        /// <summary>
        /// Delegates to Module1.MapEntry_AddRow with the collection pointer.
        /// </summary>
        unsafe public void AddRow()
        {
            if (m_Disposed)
                throw new ObjectDisposedException(ToString());

            Module1.MapEntry_AddRow(m_CltnP);
        }
        unsafe internal MapEntry* GetCltn()
        {
            return m_CltnP;
        }
        /// <summary>
        /// Cancels finalization, then calls FreeNative.
        /// </summary>
        protected void DisposeServicePlans()
        {
            GC.SuppressFinalize(this);
            FreeNative();
        }
    }

    public partial class DpiServicePlanVal : IDisposable
    {
        private bool m_Disposed;
        /// <summary>
        /// Base address of one service plan record.
        /// </summary>
        unsafe private DpiServicePlan* m_ServicePlanP;
        unsafe private MapEntry* m_CltnP;
        /// <summary>
        /// Unsigned 32-bit value at offset 4.
        /// </summary>
        unsafe public long ServicePlanId
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(uint*)((long)m_ServicePlanP + 4);
            }
        }
        /// <summary>
        /// Zero-terminated text from offset 8. Regions begin at 32, so this field spans 24 bytes.
        /// </summary>
        unsafe public string Name
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return new string((sbyte*)((long)m_ServicePlanP + 8));
            }
        }
        /// <summary>
        /// Copies all 128 unsigned 32-bit entries into a new long array on each call, zeros
        /// included. Entry i is read at 32 + i*4, so entry 127 sits at 540 and the block ends at
        /// byte 543. Changes to the array do not reach native memory.
        /// </summary>
        unsafe public long[] Regions
        {
            get
            {
                int _Index;
                long[] _ValueLocal = null;
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                int _EndIdx = 128;
                _ValueLocal = new long[_EndIdx];
                for (_Index = 0; _Index < _EndIdx; _Index += 1)
                    _ValueLocal[_Index] = *(uint*)((long)m_ServicePlanP + 32 + _Index * 4);
                return _ValueLocal;
            }
        }
        protected void DisposeServicePlan()
        {
            GC.SuppressFinalize(this);
            FreeNative();
        }
    }
}

namespace QUALARA.FennoTix
{
    public partial class DpiRegionCltn : IDisposable
    {
        private bool m_Disposed;
        /// <summary>
        /// The region collection is addressed through a ReadTarget pointer, with counts at offsets
        /// 16 and 20.
        /// </summary>
        unsafe private ReadTarget* m_CltnP;
        /// <summary>
        /// Unsigned 32-bit count at offset 20, widened to long.
        /// </summary>
        unsafe public long CurRowCnt
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(uint*)((long)m_CltnP + 20);
            }
        }
        /// <summary>
        /// Unsigned 32-bit capacity at offset 16.
        /// </summary>
        unsafe public long MaxRowCnt
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(uint*)((long)m_CltnP + 16);
            }
        }
        /// <summary>
        /// Delegates to Module1.ReadTarget_AddRow with the collection pointer.
        /// </summary>
        unsafe public void AddRow()
        {
            if (m_Disposed)
                throw new ObjectDisposedException(ToString());

            Module1.ReadTarget_AddRow(m_CltnP);
        }
        unsafe internal ReadTarget* GetCltn()
        {
            return m_CltnP;
        }
        /// <summary>
        /// Cancels finalization, then calls FreeNative.
        /// </summary>
        protected void DisposeRegions()
        {
            GC.SuppressFinalize(this);
            FreeNative();
        }
    }

    public partial class DpiRegionVal : IDisposable
    {
        private bool m_Disposed;
        unsafe private DpiRegion* m_RegionP;
        unsafe private ReadTarget* m_CltnP;
        /// <summary>
        /// Unsigned 32-bit value at offset 4 of the region record.
        /// </summary>
        unsafe public long RegionId
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(uint*)((long)m_RegionP + 4);
            }
        }
        /// <summary>
        /// Zero-terminated text from offset 8. ServiceLevel follows at 32, leaving 24 bytes.
        /// </summary>
        unsafe public string Name
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return new string((sbyte*)((long)m_RegionP + 8));
            }
        }
        /// <summary>
        /// A 16-bit field at offset 32, read as unsigned. The setter narrows through int to short;
        /// in an unchecked context the low 16 bits are kept, so storing 40000 reads back as 40000.
        /// </summary>
        unsafe public DpiServiceLevel ServiceLevel
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return (DpiServiceLevel)(*(ushort*)((long)m_RegionP + 32));
            }
            set
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                *(short*)((long)m_RegionP + 32) = (short)(int)value;
            }
        }
        protected void DisposeRegion()
        {
            GC.SuppressFinalize(this);
            FreeNative();
        }
    }
}

namespace QUALARA.FennoTix
{
    public partial class DpiCanGroupCltn : IDisposable
    {
        private bool m_Disposed;
        /// <summary>
        /// Base address of the native CAN group collection.
        /// </summary>
        unsafe private CanGroupCollection* m_CltnP;
        /// <summary>
        /// Unsigned 32-bit count at offset 20, widened to long.
        /// </summary>
        unsafe public long CurRowCnt
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(uint*)((long)m_CltnP + 20);
            }
        }
        /// <summary>
        /// Unsigned 32-bit capacity at offset 16.
        /// </summary>
        unsafe public long MaxRowCnt
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(uint*)((long)m_CltnP + 16);
            }
        }
        /// <summary>
        /// Delegates to Module1.CanGroupCollection_AddRow with the collection pointer.
        /// </summary>
        unsafe public void AddRow()
        {
            if (m_Disposed)
                throw new ObjectDisposedException(ToString());

            Module1.CanGroupCollection_AddRow(m_CltnP);
        }
        unsafe internal CanGroupCollection* GetCltn()
        {
            return m_CltnP;
        }
        /// <summary>
        /// Cancels finalization, then calls FreeNative.
        /// </summary>
        protected void DisposeCanGroups()
        {
            GC.SuppressFinalize(this);
            FreeNative();
        }
    }

    /// <summary>
    /// Exposes the string in m_Text read-only. This class assigns nothing to it.
    /// </summary>
    public class DpiMcrMsg
    {
        private string m_Text;
        public string Text
        {
            get
            {
                return m_Text;
            }
        }
    }

    public class DpiCanAdr
    {
        private string m_Text;
        public string Text
        {
            get
            {
                return m_Text;
            }
        }
    }

    public partial class DpiCanMsg
    {
        private byte[] m_Data;
        private bool m_BinaryData;
        /// <summary>
        /// Returns m_Data passed through CopyData, not the field reference itself.
        /// </summary>
        public byte[] Data
        {
            get
            {
                return CopyData(m_Data);
            }
        }
        /// <summary>
        /// The U1 attribute marshals the bool as a single byte for interop callers.
        /// </summary>
        public bool BinaryData
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_BinaryData;
            }
        }
    }

    public partial class DpiCanGroupVal : IDisposable
    {
        private bool m_Disposed;
        /// <summary>
        /// Base address of one CAN group record.
        /// </summary>
        unsafe private DpiCanGroup* m_CanGroupP;
        unsafe private CanGroupCollection* m_CltnP;
        /// <summary>
        /// Unsigned 32-bit value at offset 4.
        /// </summary>
        unsafe public long CanGroupId
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(uint*)((long)m_CanGroupP + 4);
            }
        }
        /// <summary>
        /// Zero-terminated text from offset 8. Flags sits at 28, so this field spans 20 bytes.
        /// </summary>
        unsafe public string Name
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return new string((sbyte*)((long)m_CanGroupP + 8));
            }
        }
        /// <summary>
        /// One byte at offset 28, read unsigned. The setter narrows through int to sbyte, keeping
        /// the low 8 bits in an unchecked context.
        /// </summary>
        unsafe public DpiCanGroupFlags Flags
        {
            get
            {
                return (DpiCanGroupFlags)(*(byte*)((long)m_CanGroupP + 28));
            }
            set
            {
                *(sbyte*)((long)m_CanGroupP + 28) = (sbyte)(int)value;
            }
        }
        /// <summary>
        /// Cancels finalization, then calls FreeNative.
        /// </summary>
        protected void DisposeCanGroup()
        {
            GC.SuppressFinalize(this);
            FreeNative();
        }
    }

    public partial class DpiStatusGroupCltn : IDisposable
    {
        private bool m_Disposed;
        /// <summary>
        /// The status group collection is addressed through a PacketEntry pointer.
        /// </summary>
        unsafe private PacketEntry* m_CltnP;
        /// <summary>
        /// Unsigned 32-bit count at offset 20, widened to long.
        /// </summary>
        unsafe public long CurRowCnt
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(uint*)((long)m_CltnP + 20);
            }
        }
        /// <summary>
        /// Unsigned 32-bit capacity at offset 16.
        /// </summary>
        unsafe public long MaxRowCnt
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(uint*)((long)m_CltnP + 16);
            }
        }
        /// <summary>
        /// Delegates to Module1.PacketEntry_AddRow with the collection pointer.
        /// </summary>
        unsafe public void AddRow()
        {
            if (m_Disposed)
                throw new ObjectDisposedException(ToString());

            Module1.PacketEntry_AddRow(m_CltnP);
        }
        unsafe internal PacketEntry* GetCltn()
        {
            return m_CltnP;
        }
        protected void DisposeStatusGroups()
        {
            GC.SuppressFinalize(this);
            FreeNative();
        }
    }

    public class DpiStatusMsg
    {
        private string m_Text;
        public string Text
        {
            get
            {
                return m_Text;
            }
        }
    }

    public partial class DpiStatusGroupVal : IDisposable
    {
        private bool m_Disposed;
        unsafe private DpiStatusGroup* m_StatusGroupP;
        unsafe private PacketEntry* m_CltnP;
        /// <summary>
        /// Unsigned 32-bit value at offset 4, the only record field this class reads.
        /// </summary>
        unsafe public long StatusGroupId
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(uint*)((long)m_StatusGroupP + 4);
            }
        }
        protected void DisposeStatusGroup()
        {
            GC.SuppressFinalize(this);
            FreeNative();
        }
    }

    public partial class DpiGroupCltn : IDisposable
    {
        private bool m_Disposed;
        /// <summary>
        /// Base address of the native group collection.
        /// </summary>
        unsafe private GroupCollection* m_CltnP;
        /// <summary>
        /// Unsigned 32-bit count at offset 20, widened to long.
        /// </summary>
        unsafe public long CurRowCnt
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(uint*)((long)m_CltnP + 20);
            }
        }
        unsafe public long MaxRowCnt
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(uint*)((long)m_CltnP + 16);
            }
        }
        /// <summary>
        /// Delegates to Module1.GroupCollection_AddRow with the collection pointer.
        /// </summary>
        unsafe public void AddRow()
        {
            if (m_Disposed)
                throw new ObjectDisposedException(ToString());

            Module1.GroupCollection_AddRow(m_CltnP);
        }
        unsafe internal GroupCollection* GetCltn()
        {
            return m_CltnP;
        }
        protected void DisposeGroups()
        {
            GC.SuppressFinalize(this);
            FreeNative();
        }
    }

    public partial class DpiGroupVal : IDisposable
    {
        private bool m_Disposed;
        unsafe private DpiGroup* m_GroupP;
        unsafe private GroupCollection* m_CltnP;
        /// <summary>
        /// Unsigned 32-bit value at offset 4 of the group record.
        /// </summary>
        unsafe public long ISAddr
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(uint*)((long)m_GroupP + 4);
            }
        }
        /// <summary>
        /// Signed 32-bit value at offset 8, cast to the enum without validation.
        /// </summary>
        unsafe public DpiGroupFlag Flags
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return (DpiGroupFlag)(*(int*)((long)m_GroupP + 8));
            }
        }
        /// <summary>
        /// Zero-terminated text from offset 12, spanning 32 bytes up to Hix at 44.
        /// </summary>
        unsafe public string Name
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return new string((sbyte*)((long)m_GroupP + 12));
            }
        }
        /// <summary>
        /// Hix is at offset 44. AccountID (48) and SvcPlan (52) follow, each unsigned 32-bit and
        /// widened to long.
        /// </summary>
        unsafe public long Hix
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(uint*)((long)m_GroupP + 44);
            }
        }
        unsafe public long AccountID
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(uint*)((long)m_GroupP + 48);
            }
        }
        unsafe public long SvcPlan
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(uint*)((long)m_GroupP + 52);
            }
        }
        /// <summary>
        /// Single byte at offset 56, directly after SvcPlan.
        /// </summary>
        unsafe public byte KeyIndex
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(byte*)((long)m_GroupP + 56);
            }
        }
        protected void DisposeGroup()
        {
            GC.SuppressFinalize(this);
            FreeNative();
        }
    }

    public partial class DpiGroupCustomRspsCltn : IDisposable
    {
        private bool m_Disposed;
        /// <summary>
        /// The custom response collection is addressed through an EventEntry pointer.
        /// </summary>
        unsafe private EventEntry* m_CltnP;
        /// <summary>
        /// Unsigned 32-bit count at offset 20, widened to long.
        /// </summary>
        unsafe public long CurRowCnt
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(uint*)((long)m_CltnP + 20);
            }
        }
        unsafe public long MaxRowCnt
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(uint*)((long)m_CltnP + 16);
            }
        }
        /// <summary>
        /// Delegates to Module1.EventEntry_AddRow with the collection pointer.
        /// </summary>
        unsafe public void AddRow()
        {
            if (m_Disposed)
                throw new ObjectDisposedException(ToString());

            Module1.EventEntry_AddRow(m_CltnP);
        }
        unsafe internal EventEntry* GetCltn()
        {
            return m_CltnP;
        }
        protected void DisposeGroupCustomRspsCollection()
        {
            GC.SuppressFinalize(this);
            FreeNative();
        }
    }

    public class DpiRspMsg
    {
        private string m_Text;
        public string Text
        {
            get
            {
                return m_Text;
            }
        }
    }

    public partial class DpiGroupCustomRspsVal : IDisposable
    {
        private bool m_Disposed;
        unsafe private DpiGroupCustomRsps* m_GroupCustomRspsP;
        unsafe private EventEntry* m_CltnP;
        /// <summary>
        /// Unsigned 32-bit value at offset 4.
        /// </summary>
        unsafe public long GroupCustomRspsId
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(uint*)((long)m_GroupCustomRspsP + 4);
            }
        }
        protected void DisposeGroupCustomRsps()
        {
            GC.SuppressFinalize(this);
            FreeNative();
        }
    }

    public partial class DpiEncKeyCltn : IDisposable
    {
        private bool m_Disposed;
        /// <summary>
        /// Base address of the native key collection.
        /// </summary>
        unsafe private EncKeyCollection* m_CltnP;
        /// <summary>
        /// Unsigned 32-bit count at offset 20, widened to long.
        /// </summary>
        unsafe public long CurRowCnt
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(uint*)((long)m_CltnP + 20);
            }
        }
        unsafe public long MaxRowCnt
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(uint*)((long)m_CltnP + 16);
            }
        }
        /// <summary>
        /// Delegates to Module1.EncKeyCollection_AddRow with the collection pointer.
        /// </summary>
        unsafe public void AddRow()
        {
            if (m_Disposed)
                throw new ObjectDisposedException(ToString());

            Module1.EncKeyCollection_AddRow(m_CltnP);
        }
        unsafe internal EncKeyCollection* GetCltn()
        {
            return m_CltnP;
        }
        protected void DisposeEncKeys()
        {
            GC.SuppressFinalize(this);
            FreeNative();
        }
    }

    public partial class DpiEncKeyVal : IDisposable
    {
        private bool m_Disposed;
        unsafe private DpiEncKey* m_EncKeyP;
        unsafe private EncKeyCollection* m_CltnP;
        /// <summary>
        /// Single byte at offset 4.
        /// </summary>
        unsafe public byte KeyIndex
        {
            get
            {
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                return *(byte*)((long)m_EncKeyP + 4);
            }
        }
        /// <summary>
        /// Copies exactly 16 bytes, offsets 8 to 23, into a new array on each call. Zero bytes are
        /// copied like any other, and changing the array does not reach native memory.
        /// </summary>
        unsafe public byte[] KeyValue
        {
            get
            {
                int _Index;
                byte[] _ValueLocal = null;
                if (m_Disposed)
                    throw new ObjectDisposedException(ToString());

                _ValueLocal = new byte[16];
                for (_Index = 0; _Index < 16; _Index += 1)
                    _ValueLocal[_Index] = *(byte*)((long)m_EncKeyP + 8 + _Index);
                return _ValueLocal;
            }
        }
        /// <summary>
        /// Cancels finalization, then calls FreeNative.
        /// </summary>
        protected void DisposeEncKey()
        {
            GC.SuppressFinalize(this);
            FreeNative();
        }
    }
}
