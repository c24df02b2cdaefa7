internal partial class Module1
{
    /// <summary>
    /// Because of FixedAddressValueType, this int keeps one address for its whole lifetime. Native
    /// code, and imports here that take an int*, such as InterlockedIncrement or
    /// InterlockedExchangeAdd, can therefore keep a pointer to it or update it in place without
    /// pinning it first.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int PendingCount;

    /// <summary>
    /// Holds one value of the g.Progress.State type. Like every field in this class, its storage
    /// never moves, so native code can hold its address across calls.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static g.Progress.State CurrentState;

    /// <summary>
    /// A CLR bool occupies one byte. Native code writing through a pointer to this field must
    /// therefore store a single byte, which matches the U1 marshaling used on the bool-returning
    /// imports below.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static bool IsInitialized;

    /// <summary>
    /// Has the same type as CurrentState, TargetState and NextState. Values can be copied among
    /// these four fields without conversion.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static g.Progress.State PreviousState;

    /// <summary>
    /// A signed int count at a fixed address, which fits the int* taken by InterlockedIncrement,
    /// InterlockedDecrement and InterlockedExchangeAdd. With those calls, concurrent threads change
    /// it atomically instead of through a read-modify-write race.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int ActiveThreadCount;

    /// <summary>
    /// Another fixed-address g.Progress.State slot; its type alone sets what can be assigned to it.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static g.Progress.State TargetState;

    /// <summary>
    /// The fourth g.Progress.State field; like the others, native code can reach it by a stable
    /// pointer.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static g.Progress.State NextState;

    /// <summary>
    /// An unsigned count, so it can never hold a negative number. Subtracting 1 from 0 in unchecked
    /// code wraps it to uint.MaxValue, 4294967295, rather than going to -1.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;

    /// <summary>
    /// Points at a run of parameterless native function pointers (delegate*&lt;void&gt;); each
    /// element is called with no arguments and returns nothing.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// Has the same element type as __onexitbegin_app_domain, so pointer subtraction between the
    /// two yields a count of delegate*&lt;void&gt; slots. For example, a difference of 3 means
    /// three entries lie between them.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// An untyped native pointer of the same type that CreateFileMappingA and OpenFileMappingA
    /// return and that MapViewOfFile, CloseHandle and the other handle-taking imports accept. Its
    /// fixed address lets native code write the value straight into it.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal unsafe static void* FileMappingHandle;

    /// <summary>
    /// A plain int kept at a fixed address; nothing in this class derives or checks its value.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int FileMappingFlags;

    /// <summary>
    /// With ThisCall, p0 travels as the hidden this pointer of a native member function, so p0 is
    /// the NarrowString acted on and p1 is the second string. The returned pointer has the
    /// NarrowString type and can be chained.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.NarrowString* AppendString(std.NarrowString* p0, std.NarrowString* p1);

    /// <summary>
    /// ThisCall member taking only the this pointer; after it runs, p0 should not be passed to the
    /// other NarrowString imports unless it is set up again.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ReleaseString(std.NarrowString* p0);

    /// <summary>
    /// Returns a narrow (sbyte*) character pointer for the given NarrowString. The pointer refers
    /// to native memory, so it can dangle once the string is changed or released by ReleaseString.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* GetStringBuffer(std.NarrowString* p0);

    /// <summary>
    /// One of three ThisCall assignment-shaped imports (with AssignBuffer and AssignRange): the
    /// this pointer p0 receives from p1, and a pointer of the same type comes back.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe MovableBlock* AssignWideString(MovableBlock* p0, MovableBlock* p1);

    /// <summary>
    /// Same shape as AssignWideString, but over CopyBlock; the CopyBlock type of both arguments
    /// limits which objects may be passed.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe CopyBlock* AssignBuffer(CopyBlock* p0, CopyBlock* p1);

    /// <summary>
    /// The ForwardBlock version of the assignment-shaped ThisCall imports; p0 is the target object
    /// because ThisCall binds the first argument to this.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ForwardBlock* AssignRange(ForwardBlock* p0, ForwardBlock* p1);

    /// <summary>
    /// The @ prefix lets the C# keyword new serve as the method name. It takes a byte count as a
    /// uint, so at most uint.MaxValue bytes can be asked for, and returns an untyped pointer. With
    /// Cdecl, the caller removes the argument from the stack after the call.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* @new(uint p0);

    /// <summary>
    /// Takes no arguments and returns an int; the call leaves no pointer for the caller to manage.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern int __CxxQueryExceptionSize();

    /// <summary>
    /// Takes one untyped pointer and returns an int status; the managed side passes the pointer
    /// through without looking at it.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxDetectRethrow(void* p0);

    /// <summary>
    /// StdCall, so the callee clears its two arguments: an untyped object pointer and a pointer to
    /// an _s__ThrowInfo describing it. Control is not expected to come back normally along the
    /// managed path that called it.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    /// <summary>
    /// Win32 call that blocks until the calling thread owns the section. The same thread may enter
    /// again, and each entry needs a matching LeaveCriticalSection. The section must first go
    /// through InitializeCriticalSection. SetLastError makes the runtime save the thread's last
    /// Win32 error after the call so Marshal.GetLastWin32Error can read it.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void EnterCriticalSection(_RTL_CRITICAL_SECTION* p0);

    /// <summary>
    /// Cdecl import taking an untyped pointer and an int flag; it returns nothing, so there is no
    /// status for the caller to check.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void delete(void* p0);

    /// <summary>
    /// Takes three untyped pointers and an int, and returns an int. The int result is the only
    /// signal the managed caller gets back.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    /// <summary>
    /// Takes a single untyped pointer and returns nothing; once it has run, the block that p0
    /// points at should be treated as no longer usable.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ReleaseBlock(void* p0);

    /// <summary>
    /// Releases one level of ownership taken by EnterCriticalSection on the same thread. After as
    /// many Leave calls as there were Enter calls, another waiting thread may enter.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void LeaveCriticalSection(_RTL_CRITICAL_SECTION* p0);

    /// <summary>
    /// C runtime call that writes any buffered output of the stream to its target. It returns 0 on
    /// success and EOF (-1) on failure, and a null stream flushes every open output stream.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int fflush(_iobuf* p0);

    /// <summary>
    /// Cdecl import taking two untyped pointers and returning an int; its counterpart in shape is
    /// __CxxUnregisterExceptionObject, which takes one of those pointers plus an int.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

    /// <summary>
    /// Returns the C runtime's array of standard stream structures, with stdin, stdout and stderr
    /// at indices 0, 1 and 2. Adding an index to the returned _iobuf* therefore selects a stream
    /// for fflush, fputs and the other stream imports.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe _iobuf* __iob_func();

    /// <summary>
    /// Atomically subtracts 1 from the int at p0 and returns the new value. For example, starting
    /// at 1 it stores 0 and returns 0, so a return of 0 tells the caller it made the last
    /// decrement.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int InterlockedDecrement(int* p0);

    /// <summary>
    /// Atomically adds 1 and returns the new value. If two threads start from 4, one sees 5 and the
    /// other 6, so no increment is lost.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int InterlockedIncrement(int* p0);

    /// <summary>
    /// ThisCall: p0 is the _Lockit object to set up, and the int p1 selects which lock it takes.
    /// UnlockLocale on the same object releases it, so the two must be paired.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe std._Lockit* LockLocale(std._Lockit* p0, int p1);

    /// <summary>
    /// Releases the lock taken by LockLocale through the same _Lockit pointer; skipping it leaves
    /// that lock held.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void UnlockLocale(std._Lockit* p0);

    /// <summary>
    /// Assignment-shaped ThisCall on std.exception: p0 is the target object and p1 the source, and
    /// an exception pointer is returned.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.exception* AssignException(std.exception* p0, std.exception* p1);

    /// <summary>
    /// ThisCall teardown of the std.exception at p0; the object's memory itself is not freed by a
    /// call that takes only this pointer and returns nothing.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ReleaseException(std.exception* p0);

    /// <summary>
    /// Cdecl copy of p2 wide characters from one char* to another. The count is in characters, so
    /// 10 means 20 bytes, because each char is two bytes.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CopyWideChars(char* p0, char* p1, uint p2);

    /// <summary>
    /// Frees the system resources of a section set up with InitializeCriticalSection. No thread may
    /// own the section or wait on it when this runs, and the section cannot be entered again until
    /// it is set up again.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

    /// <summary>
    /// Must run before the first EnterCriticalSection on p0; the _RTL_CRITICAL_SECTION memory must
    /// stay at one address for as long as the section is in use.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void InitializeCriticalSection(_RTL_CRITICAL_SECTION* p0);

    /// <summary>
    /// Copies bytes up to and including the first zero byte of p1 into p0, and returns p0. It has
    /// no size limit, so p0 needs room for strlen(p1) + 1 bytes, which is 4 for "abc".
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* strcpy(sbyte* p0, sbyte* p1);

    /// <summary>
    /// Counts the bytes before the first zero byte. For "abc" it returns 3, and the terminator is
    /// never included, so a copy needs one byte more.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint strlen(sbyte* p0);

    /// <summary>
    /// Returns an untyped block for a uint byte count. It has a second overload further down that
    /// also takes a nothrow_t pointer.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* AllocateBytes(uint p0);

    /// <summary>
    /// Fills p2 bytes at p0 with p1 converted to an unsigned byte, and returns p0. Only the low 8
    /// bits count, so a p1 of 263 writes the byte value 7.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* memset(void* p0, int p1, uint p2);

    /// <summary>
    /// Copies at most p2 bytes, padding with zero bytes when p1 is shorter. When p1 is as long as
    /// p2 or longer, no terminator is written: copying "abcdef" with p2 = 4 leaves "abcd" with no
    /// zero byte after it.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* strncpy(sbyte* p0, sbyte* p1, uint p2);

    /// <summary>
    /// ThisCall on the std.exception at p0, taking a pointer to a narrow string pointer plus an
    /// int. The other overload, SetExceptionMessage, lacks that int.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.exception* SetExceptionMessageWithCount(std.exception* p0, sbyte** p1, int p2);

    /// <summary>
    /// Compares two type_info objects, with p0 as this. The result is marshaled as a one-byte bool
    /// (U1), so a native 0 becomes false and any other byte becomes true.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static extern unsafe bool TypeInfoEquals(type_info* p0, type_info* p1);

    /// <summary>
    /// Win32 call that turns a loaded resource handle into a pointer to its data. It returns null
    /// on failure, and the data needs no freeing by the caller.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* LockResource(void* p0);

    /// <summary>
    /// Loads the resource found by FindResourceA from the given module. Its result is what
    /// LockResource expects, so the three are called in the order find, load, lock.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* LoadResource(HINSTANCE__* p0, HRSRC__* p1);

    /// <summary>
    /// The A suffix means the name and type are narrow (ANSI) strings. It returns null when the
    /// module has no matching resource, and that null must not be passed on to LoadResource.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe HRSRC__* FindResourceA(HINSTANCE__* p0, sbyte* p1, sbyte* p2);

    /// <summary>
    /// Compares two narrow strings without regard to letter case. It returns 0 when they match, so
    /// "ABC" and "abc" give 0, and otherwise a negative or positive number by the first differing
    /// character.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int _stricmp(sbyte* p0, sbyte* p1);

    /// <summary>
    /// Same signature as _stricmp: two narrow strings in and a signed comparison result out, with 0
    /// meaning equal.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int stricmp(sbyte* p0, sbyte* p1);

    /// <summary>
    /// C++ nothrow form of operator new. On failure it returns null instead of throwing, so the
    /// caller must test the result for null before using it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* @new(uint p0, std.nothrow_t* p1);

    /// <summary>
    /// Declared without DllImport: the Unmanaged flag marks the body as native, and PreserveSig
    /// keeps the uint return exactly as declared.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint GetMessageLength(ACE_Message_Block* p0);

    /// <summary>
    /// Returns nothing directly and reports through two uint* out parameters. Both must point at
    /// writable uint storage before the call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void GetMessageCounts(ACE_Message_Block* p0, uint* p1, uint* p2);

    /// <summary>
    /// Takes two ACE_Message_Block pointers and returns nothing; the order of arguments matters,
    /// since p0 and p1 have distinct roles in a chaining call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ChainMessage(ACE_Message_Block* p0, ACE_Message_Block* p1);

    /// <summary>
    /// Returns a new ACE_Message_Block pointer made from p0; the caller then holds a separate block
    /// pointer from the one passed in.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ACE_Message_Block* DuplicateMessage(ACE_Message_Block* p0);

    /// <summary>
    /// Setter-shaped counterpart of GetMessageCont: both take an ACE_Message_Block as the first
    /// argument, and this one takes the block to store as the second.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void SetMessageCont(ACE_Message_Block* p0, ACE_Message_Block* p1);

    /// <summary>
    /// Getter-shaped counterpart of SetMessageCont, returning an ACE_Message_Block pointer that may
    /// be null.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ACE_Message_Block* GetMessageCont(ACE_Message_Block* p0);

    /// <summary>
    /// Takes an ACE_Task_Base and an ACE_Thread_Manager and returns an ACE_Task_Base pointer;
    /// CloseTask below takes the same task type.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ACE_Task_Base* OpenTask(ACE_Task_Base* p0, ACE_Thread_Manager* p1);

    /// <summary>
    /// Takes only the ACE_Task_Base pointer and returns nothing, so there is no status to test
    /// afterwards.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CloseTask(ACE_Task_Base* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void delete(void* p0, std.nothrow_t* p1);

    /// <summary>
    /// C runtime assertion report taking a wide message, a wide file name and a uint line number.
    /// It is Cdecl, and the two strings are char*, so they must be zero-terminated UTF-16.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void _wassert(char* p0, char* p1, uint p2);

    /// <summary>
    /// Returns an ACE_Log_Msg pointer that WriteLogRecord accepts as its first argument.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ACE_Log_Msg* GetLogInstance();

    /// <summary>
    /// Takes no arguments and returns an int of flags; callers test individual bits with bitwise
    /// AND.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern int GetLogFlags();

    /// <summary>
    /// Takes the ACE_Log_Msg from GetLogInstance, a narrow string and three ints, and returns
    /// nothing.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void WriteLogRecord(ACE_Log_Msg* p0, sbyte* p1, int p2, int p3, int p4);

    /// <summary>
    /// Sets up the ACE_Thread_Mutex at p0, with an optional narrow name and an attribute pointer.
    /// DestroyMutex is its teardown, and AcquireMutex and ReleaseMutex work only between the two.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ACE_Thread_Mutex* InitMutex(ACE_Thread_Mutex* p0, sbyte* p1, ACE_mutexattr_t* p2);

    /// <summary>
    /// Tears down a mutex set up with InitMutex; after it runs, the mutex must not be acquired
    /// again.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyMutex(ACE_Thread_Mutex* p0);

    /// <summary>
    /// Returns an int status: the PreserveSig flag keeps native failures as return codes, not
    /// exceptions, so callers must test it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int AcquireMutex(ACE_Thread_Mutex* p0);

    /// <summary>
    /// Pairs with AcquireMutex on the same ACE_Thread_Mutex pointer; its int return carries the
    /// outcome.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ReleaseMutex(ACE_Thread_Mutex* p0);

    /// <summary>
    /// Returns a pointer to the calling thread's C runtime errno. It is per thread, so a value read
    /// here reflects only C runtime calls made earlier on the same thread, such as a failed _mkdir
    /// or fopen.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int* _errno();

    /// <summary>
    /// Takes an ACE_Message_Queue_Base and returns one; CloseQueue is the matching teardown on the
    /// same pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ACE_Message_Queue_Base* OpenQueue(ACE_Message_Queue_Base* p0);

    /// <summary>
    /// Returns nothing; once it has run on a queue, that queue pointer is not passed to OpenQueue's
    /// result users again without reopening.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CloseQueue(ACE_Message_Queue_Base* p0);

    /// <summary>
    /// Sets up a condition bound to the ACE_Thread_Mutex in p1, with an optional narrow name and an
    /// untyped argument. The mutex must outlive the condition, since waiting relies on it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ACE_Condition_Thread_Mutex* InitCondition(ACE_Condition_Thread_Mutex* p0, ACE_Thread_Mutex* p1, sbyte* p2, void* p3);

    /// <summary>
    /// Teardown of a condition set up by InitCondition; no thread should still be waiting in
    /// WaitCondition on it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyCondition(ACE_Condition_Thread_Mutex* p0);

    /// <summary>
    /// Takes the condition and an ACE_Time_Value pointer bounding the wait, and returns an int
    /// status that distinguishes success from failure.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int WaitCondition(ACE_Condition_Thread_Mutex* p0, ACE_Time_Value* p1);

    /// <summary>
    /// Takes only the condition pointer. Its int return is the status; compare BroadcastCondition,
    /// which has the same shape.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SignalCondition(ACE_Condition_Thread_Mutex* p0);

    /// <summary>
    /// Same signature as SignalCondition; the int result carries success or failure.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int BroadcastCondition(ACE_Condition_Thread_Mutex* p0);

    /// <summary>
    /// Cdecl import with memset's shape: a destination pointer, an int fill value and a uint byte
    /// count, returning an untyped pointer.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* FillMemory(void* p0, int p1, uint p2);

    /// <summary>
    /// Takes a narrow string pointer and returns nothing; once it has run, the pointer must not be
    /// read again.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void FreeCString(sbyte* p0);

    /// <summary>
    /// C runtime call that ends the process abnormally without running exit-time cleanup. It never
    /// returns to the caller.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void abort();

    /// <summary>
    /// Takes a context to fill, key bytes and an int, and returns an int status. The context must
    /// go through this call before aes_encrypt or aes_decrypt use it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int aes_set_key(aes_context* p0, byte* p1, int p2);

    /// <summary>
    /// Takes a prepared aes_context and two byte pointers and returns nothing. AES works on 16-byte
    /// blocks, so each byte pointer must reach at least 16 bytes.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void aes_encrypt(aes_context* p0, byte* p1, byte* p2);

    /// <summary>
    /// Mirror of aes_encrypt in signature: the same context type and two byte pointers. The context
    /// must have been prepared by aes_set_key first.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void aes_decrypt(aes_context* p0, byte* p1, byte* p2);

    /// <summary>
    /// Copies p2 bytes from p1 to p0 and returns p0. If the two ranges overlap, the C result is
    /// undefined.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* memcpy(void* p0, void* p1, uint p2);

    /// <summary>
    /// ThisCall on a _Container_base_secure, returning the same type; DestroyContainerBase below is
    /// its teardown.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe std._Container_base_secure* InitContainerBase(std._Container_base_secure* p0);

    /// <summary>
    /// Takes the container base as this and returns nothing; it is the counterpart to
    /// InitContainerBase.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyContainerBase(std._Container_base_secure* p0);

    /// <summary>
    /// Like AppendString, but the second operand is a raw zero-terminated narrow string, not a
    /// NarrowString object.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.NarrowString* AppendCString(std.NarrowString* p0, sbyte* p1);

    /// <summary>
    /// C runtime invalid-parameter report: wide expression, function name and file name, a uint
    /// line number, and a reserved uint. All three char* strings must be zero-terminated UTF-16.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void _invalid_parameter(char* p0, char* p1, char* p2, uint p3, uint p4);

    /// <summary>
    /// ThisCall on the exception at p0 with a pointer to a narrow string pointer; the version with
    /// a count is SetExceptionMessageWithCount.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.exception* SetExceptionMessage(std.exception* p0, sbyte** p1);

    /// <summary>
    /// ThisCall taking only the exception pointer and returning it by type; no message argument is
    /// supplied.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.exception* ResetException(std.exception* p0);

    /// <summary>
    /// Takes two ints and returns an int; it is declared as native with PreserveSig, so the result
    /// passes through untouched.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern int MaxOfTwo(int p0, int p1);

    /// <summary>
    /// Same two-int signature as MaxOfTwo; both arguments go by value, so nothing outside the call
    /// changes.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern int MinOfTwo(int p0, int p1);

    /// <summary>
    /// Takes three ints and returns one. The roles of the three arguments are set by the native
    /// body, so argument order must match it exactly.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern int ClampValue(int p0, int p1, int p2);

    /// <summary>
    /// Same three-int signature as ClampValue; swapping arguments compiles without error, so order
    /// must be kept by hand.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern int ClampRange(int p0, int p1, int p2);

    /// <summary>
    /// Converts a lowercase letter to uppercase and returns other values unchanged. For example,
    /// 'a' (97) gives 'A' (65) and '5' stays '5'.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern int toupper(int p0);

    /// <summary>
    /// Creates a directory from a narrow path. It returns 0 on success and -1 on failure, with the
    /// reason left in the thread's errno, readable through _errno.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int _mkdir(sbyte* p0);

    /// <summary>
    /// Reverse of toupper: 'A' (65) gives 'a' (97), and non-letters come back as they were.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern int tolower(int p0);

    /// <summary>
    /// C runtime allocation that returns null when memory cannot be supplied. Blocks from it must
    /// be returned with free, not with delete or ReleaseBlock.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* malloc(uint p0);

    /// <summary>
    /// Takes no arguments and returns an int; since it reads nothing passed in, the result depends
    /// only on native state.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern int GetLastStatus();

    /// <summary>
    /// Has the same no-argument int signature as GetLastStatus; the two are distinct entry points.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern int GetNextStatus();

    /// <summary>
    /// Returns a malloc block to the C runtime. A null pointer is accepted and does nothing, while
    /// freeing the same block twice is not allowed.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void free(void* p0);

    /// <summary>
    /// Takes a uint pointer and a uint amount and returns a uint; the target must stay at one
    /// address during the call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint SgfAtomicAdd(uint* p0, uint p1);

    /// <summary>
    /// Takes a ulong pointer and a uint pointer and returns a ulong; both targets must be writable
    /// native locations.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ulong SgfAtomicInc(ulong* p0, uint* p1);

    /// <summary>
    /// Takes the pool and one of its BufHead entries, and returns nothing; the BufHead should be
    /// one obtained from AcquireBuffer on the same pool.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ReleaseBuffer(CBufferPool* p0, CBufferPool.BufHead* p1);

    /// <summary>
    /// Takes a pool and returns a BufHead pointer, which may be null; it is handed back through
    /// ReleaseBuffer on that same pool.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe CBufferPool.BufHead* AcquireBuffer(CBufferPool* p0);

    /// <summary>
    /// Takes a CLinSegBuf and a uint, and returns a uint; ResetSegment and ReleaseSegment act on
    /// the same buffer type.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint ReserveSegment(CLinSegBuf* p0, uint p1);

    /// <summary>
    /// Takes only the CLinSegBuf and returns nothing, so its effect can only be seen through later
    /// calls on that buffer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ResetSegment(CLinSegBuf* p0);

    /// <summary>
    /// Teardown-shaped call on a CLinSegBuf; like ResetSegment, it reports no status.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ReleaseSegment(CLinSegBuf* p0);

    /// <summary>
    /// Atomically adds p1 to the int at p0 and returns the value from before the add. For example,
    /// with 5 stored and p1 = 3, it stores 8 and returns 5, so adding p1 to the result gives the
    /// new value.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int InterlockedExchangeAdd(int* p0, int p1);

    /// <summary>
    /// Bounded copy where p1 is the full destination size, terminator included. Copying "abc" needs
    /// p1 of at least 4; a smaller size makes it return a nonzero error code instead of overrunning
    /// the destination.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int strcpy_s(sbyte* p0, uint p1, sbyte* p2);

    /// <summary>
    /// Stores p1 at p0 only if the current value equals p2, and always returns the value from
    /// before the call. Note the order: the new value comes before the comparand. The swap happened
    /// exactly when the return equals p2, so with 7 stored, p1 = 9 and p2 = 7 it stores 9 and
    /// returns 7.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int InterlockedCompareExchange(int* p0, int p1, int p2);

    /// <summary>
    /// Reads one byte from the stream as an unsigned value 0 to 255, or returns EOF (-1) at end of
    /// file or on error.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int getc(_iobuf* p0);

    /// <summary>
    /// Returns nonzero for the characters 0-9, a-f and A-F, and 0 otherwise; for example, 'g' gives
    /// 0.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern int isxdigit(int p0);

    /// <summary>
    /// Flushes and closes the stream, returning 0 on success and EOF on failure. The _iobuf pointer
    /// must not be used afterwards.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int fclose(_iobuf* p0);

    /// <summary>
    /// Parses the leading number of a narrow string: "3.5abc" gives 3.5, and text without a leading
    /// number gives 0.0. Because of this, 0.0 cannot tell "0" apart from a failed parse.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe double atof(sbyte* p0);

    /// <summary>
    /// Moves the stream position. The origin p2 is 0 for the start, 1 for the current position and
    /// 2 for the end, and because the offset is an int, positions are limited to about 2 GB. It
    /// returns 0 on success.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int fseek(_iobuf* p0, int p1, int p2);

    /// <summary>
    /// Returns the current position as an int, or -1 on failure. fseek to the end followed by ftell
    /// is a common way to get a file's size.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ftell(_iobuf* p0);

    /// <summary>
    /// Writes p2 elements of p1 bytes each and returns how many whole elements were written. A
    /// return below p2 means an error; writing 10 items of 4 bytes that returns 7 means 28 bytes
    /// went out.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint fwrite(void* p0, uint p1, uint p2, _iobuf* p3);

    /// <summary>
    /// Compares byte by byte and returns 0 when the strings are equal; otherwise the sign of the
    /// result follows the first differing byte, and letter case counts.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int strcmp(sbyte* p0, sbyte* p1);

    /// <summary>
    /// Reads up to p2 elements of p1 bytes each and returns the number of whole elements read. A
    /// short count can mean either end of file or an error, so the caller must check which.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint fread(void* p0, uint p1, uint p2, _iobuf* p3);

    /// <summary>
    /// Returns nonzero only for letters; digits and punctuation give 0.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern int isalpha(int p0);

    /// <summary>
    /// Opens a file by narrow path and mode string, such as "rb". It returns null on failure with
    /// the reason left in errno, so the result must be checked before use with fread, fgetc and the
    /// other stream imports.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe _iobuf* fopen(sbyte* p0, sbyte* p1);

    /// <summary>
    /// Returns nonzero for letters and digits, so '7' and 'x' pass while '_' and ' ' give 0.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern int isalnum(int p0);

    /// <summary>
    /// Returns the next byte as 0 to 255, or EOF (-1). The result must stay an int until it is
    /// tested, because narrowing it to sbyte would make a 0xFF byte equal -1 and look like EOF.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int fgetc(_iobuf* p0);

    /// <summary>
    /// Pushes one byte back so the next read returns it. Only one byte of push-back is guaranteed,
    /// and pushing EOF back fails.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ungetc(int p0, _iobuf* p1);

    /// <summary>
    /// Writes a zero-terminated narrow string without adding a newline, and returns a negative
    /// value or EOF on failure.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int fputs(sbyte* p0, _iobuf* p1);

    /// <summary>
    /// Moves the stream back to its start and clears its error indicator; unlike fseek, it returns
    /// no status.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void rewind(_iobuf* p0);

    /// <summary>
    /// Returns nonzero for space, tab, newline, vertical tab, form feed and carriage return.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern int isspace(int p0);

    /// <summary>
    /// Writes one byte, given as an int, and returns that byte or EOF on failure.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int fputc(int p0, _iobuf* p1);

    /// <summary>
    /// Opens an existing named file mapping using an access mask, an inherit flag and a narrow
    /// name. It returns null when no mapping of that name exists, and the reason can be read
    /// because SetLastError is on.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* OpenFileMappingA(uint p0, int p1, sbyte* p2);

    /// <summary>
    /// Closes a Win32 handle such as a mapping handle, returning nonzero on success. Every view
    /// from MapViewOfFile should be unmapped separately with UnmapViewOfFile.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CloseHandle(void* p0);

    /// <summary>
    /// Creates or opens a named mapping. The maximum size is split into high and low 32-bit halves,
    /// so 8 GB is high 2 and low 0. If a mapping with that name already exists, its handle is
    /// returned and the last error is set to ERROR_ALREADY_EXISTS. The handle is null on failure.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* CreateFileMappingA(void* p0, _SECURITY_ATTRIBUTES* p1, uint p2, uint p3, uint p4, sbyte* p5);

    /// <summary>
    /// Unmaps a view by the base address that MapViewOfFile returned, not by the mapping handle. It
    /// returns nonzero on success.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int UnmapViewOfFile(void* p0);

    /// <summary>
    /// Maps part of a mapping into memory: access, high and low offset halves, and a byte count.
    /// The offset must be a multiple of the system allocation granularity, a count of 0 maps to the
    /// end of the mapping, and the result is null on failure.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* MapViewOfFile(void* p0, uint p1, uint p2, uint p3, uint p4);

    /// <summary>
    /// Takes a CSgfLogger and returns a narrow string pointer owned on the native side, which
    /// should not be passed to free.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* GetLoggerName(CSgfLogger* p0);

    /// <summary>
    /// Returns a CSgfTime pointer for the given log task; the pointer is tied to the task object it
    /// came from.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSgfTime* GetLogTaskTime(CSgfLogTask* p0);

    /// <summary>
    /// Returns a one-byte native bool, U1-marshaled, for the given logger, so any nonzero byte
    /// reads as true.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static extern unsafe bool IsLoggerActive(CSgfLogger* p0);

    /// <summary>
    /// Looks up an environment variable by narrow name. It returns null when the variable is not
    /// set, and the returned string belongs to the C runtime, so it must not be freed or kept past
    /// later environment changes.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* getenv(sbyte* p0);

    /// <summary>
    /// Sets up a recursive mutex with an optional narrow name and attributes. Once set up, the same
    /// thread may acquire it repeatedly, provided it releases it as many times.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ACE_Recursive_Thread_Mutex* InitRecursiveMutex(ACE_Recursive_Thread_Mutex* p0, sbyte* p1, ACE_mutexattr_t* p2);

    /// <summary>
    /// Teardown for InitRecursiveMutex; the mutex must not be held when this runs.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyRecursiveMutex(ACE_Recursive_Thread_Mutex* p0);

    /// <summary>
    /// Returns an int status like AcquireMutex, but on the recursive mutex type, so nested
    /// acquisition by one thread is allowed.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int AcquireRecursiveMutex(ACE_Recursive_Thread_Mutex* p0);

    /// <summary>
    /// Each call undoes one AcquireRecursiveMutex by the same thread; the int return reports
    /// whether that succeeded.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ReleaseRecursiveMutex(ACE_Recursive_Thread_Mutex* p0);

    /// <summary>
    /// Takes no arguments and returns a uint. As an unsigned 32-bit counter it wraps to 0 after
    /// 4294967295, so differences between readings should be taken in unsigned arithmetic.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern uint GetElapsedCount();

    /// <summary>
    /// Reads an int seconds value from an ACE_Time_Value; GetTimeValueMicros below reads the
    /// microsecond part.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetTimeValueSeconds(ACE_Time_Value* p0);

    /// <summary>
    /// Takes three ACE_Time_Value pointers, with p0 as the object written, and returns that type;
    /// SubtractTimeValues has the same shape.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ACE_Time_Value* AddTimeValues(ACE_Time_Value* p0, ACE_Time_Value* p1, ACE_Time_Value* p2);

    /// <summary>
    /// Same three-pointer shape as AddTimeValues; the order of p1 and p2 decides the sign of the
    /// result, since subtraction is not commutative.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ACE_Time_Value* SubtractTimeValues(ACE_Time_Value* p0, ACE_Time_Value* p1, ACE_Time_Value* p2);

    /// <summary>
    /// Rounds toward negative infinity: 2.7 gives 2.0 and -2.3 gives -3.0, unlike a cast to int,
    /// which gives -2.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern double floor(double p0);

    /// <summary>
    /// Compares two ACE_Time_Value objects and returns a one-byte bool; swapping the arguments
    /// reverses the question asked.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static extern unsafe bool IsTimeLess(ACE_Time_Value* p0, ACE_Time_Value* p1);

    /// <summary>
    /// One-byte bool comparison of two ACE_Time_Value pointers; unlike IsTimeLess, swapping its
    /// arguments gives the same answer for an equality test.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static extern unsafe bool IsTimeEqual(ACE_Time_Value* p0, ACE_Time_Value* p1);

    /// <summary>
    /// Returns an int from a single ACE_Time_Value; its value depends only on the object passed in.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetTimeSign(ACE_Time_Value* p0);

    /// <summary>
    /// Takes the target ACE_Time_Value and two ints and returns the same type. The two ints are
    /// separate fields, so their order must match the native body.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ACE_Time_Value* SetTimeValue(ACE_Time_Value* p0, int p1, int p2);

    /// <summary>
    /// Takes and returns ACE_Time_Value pointers; it is a single-object call with no second
    /// operand.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ACE_Time_Value* NormalizeTimeValue(ACE_Time_Value* p0);

    /// <summary>
    /// Assignment-shaped: p0 receives from p1 and a pointer of the same type comes back, following
    /// the Assign* imports above.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ACE_Time_Value* AssignTimeValue(ACE_Time_Value* p0, ACE_Time_Value* p1);

    /// <summary>
    /// Takes one ACE_Time_Value and returns one; no other argument feeds its result.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ACE_Time_Value* ToAbsoluteTime(ACE_Time_Value* p0);

    /// <summary>
    /// Returns the seconds since 1970 UTC as a signed 32-bit int, and also stores that value at p0
    /// when p0 is not null. Because the value is 32-bit, the largest time it can express is
    /// int.MaxValue seconds after that start; it returns -1 on error.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int _time32(int* p0);

    /// <summary>
    /// Takes an ACE_Event_Handler and an ACE_Reactor and returns nothing; AttachHandler has a
    /// similar pair of arguments plus an int.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void RegisterHandler(ACE_Event_Handler* p0, ACE_Reactor* p1);

    /// <summary>
    /// Sets up a notification strategy from a reactor, an event handler and a uint mask, and
    /// returns a pointer of the strategy type.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ACE_Reactor_Notification_Strategy* InitNotificationStrategy(ACE_Reactor_Notification_Strategy* p0, ACE_Reactor* p1, ACE_Event_Handler* p2, uint p3);

    /// <summary>
    /// Sets up the ACE_Semaphore at p0 from a uint, an int, an optional narrow name, an untyped
    /// pointer and a final int. DestroySemaphore is its teardown.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ACE_Semaphore* InitSemaphore(ACE_Semaphore* p0, uint p1, int p2, sbyte* p3, void* p4, int p5);

    /// <summary>
    /// Teardown for InitSemaphore; no thread should be blocked in AcquireSemaphore when it runs.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroySemaphore(ACE_Semaphore* p0);

    /// <summary>
    /// Returns an int status; with PreserveSig, failures come back only as this number.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int AcquireSemaphore(ACE_Semaphore* p0);

    /// <summary>
    /// Counterpart to AcquireSemaphore on the same pointer, again returning an int status.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ReleaseSemaphore(ACE_Semaphore* p0);

    /// <summary>
    /// Win32 call that raises a structured exception from a code, flags, an argument count and a
    /// pointer to that many uint arguments. The count may be at most 15, and p3 may be null when
    /// the count is 0.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void RaiseException(uint p0, uint p1, uint p2, uint* p3);

    /// <summary>
    /// Takes a reactor, an implementation pointer and an int, and returns an ACE_Reactor pointer;
    /// it is the only import here that takes an ACE_Reactor_Impl.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ACE_Reactor* OpenReactor(ACE_Reactor* p0, ACE_Reactor_Impl* p1, int p2);

    /// <summary>
    /// Formats into p0 from a format string and a variable argument list passed as sbyte*, and
    /// returns the character count without the terminator. It has no size bound, so p0 must already
    /// be large enough; vsprintf_s is the bounded form.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int vsprintf(sbyte* p0, sbyte* p1, sbyte* p2);

    /// <summary>
    /// Takes only an event handler pointer and returns nothing; it reports no status to the caller.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CloseHandler(ACE_Event_Handler* p0);

    /// <summary>
    /// Takes a handler, a reactor and an int, and returns a handler pointer; the int is passed by
    /// value, unlike the out parameters elsewhere.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ACE_Event_Handler* AttachHandler(ACE_Event_Handler* p0, ACE_Reactor* p1, int p2);

    /// <summary>
    /// Sets up an ACE_Event from three ints, an optional narrow name and an untyped pointer.
    /// WaitEvent and SignalEvent use it afterwards, and DestroyEvent tears it down.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ACE_Event* InitEvent(ACE_Event* p0, int p1, int p2, int p3, sbyte* p4, void* p5);

    /// <summary>
    /// Teardown for InitEvent; threads waiting in WaitEvent should be released before this runs.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyEvent(ACE_Event* p0);

    /// <summary>
    /// Takes only the event pointer, so the wait has no time limit argument, unlike WaitCondition,
    /// and returns an int status.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int WaitEvent(ACE_Event* p0);

    /// <summary>
    /// Pairs with WaitEvent on the same ACE_Event pointer, returning an int status.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SignalEvent(ACE_Event* p0);

    /// <summary>
    /// The options value is passed by value, not by pointer, and the call returns the multicast
    /// socket type it was given.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ACE_SOCK_Dgram_Mcast* SetMcastOptions(ACE_SOCK_Dgram_Mcast* p0, ACE_SOCK_Dgram_Mcast.options p1);

    /// <summary>
    /// Takes only the multicast socket pointer and returns nothing, so any failure is not reported
    /// back.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CloseMcast(ACE_SOCK_Dgram_Mcast* p0);

    /// <summary>
    /// Takes the socket, an address, an int, a narrow buffer and two ints, and returns an int count
    /// or status; the buffer length must agree with the int describing it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SendMcastMessage(ACE_SOCK_Dgram_Mcast* p0, ACE_INET_Addr* p1, int p2, sbyte* p3, int p4, int p5);

    /// <summary>
    /// Takes a zero-terminated char* and returns a uint count, which is a count of characters, not
    /// bytes.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint GetWideStringLength(char* p0);

    /// <summary>
    /// Narrow counterpart of GetWideStringLength; for "abc" a length count is 3, excluding the
    /// terminator.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint GetNarrowStringLength(sbyte* p0);

    /// <summary>
    /// The char argument is marshaled as U2, a two-byte unsigned value, so it reaches native code
    /// unchanged as one UTF-16 unit. The uint limits the search length, and the result is a char
    /// pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe char* FindWideChar(char* p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)] char p1, uint p2);

    /// <summary>
    /// Unlike FindWideChar, the character goes as an int, as C routines conventionally pass
    /// characters. The result is an sbyte pointer into p0 or null.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* FindNarrowChar(sbyte* p0, int p1, uint p2);

    /// <summary>
    /// Takes two untyped blocks and a uint byte count and returns an int. This is the same shape as
    /// memcmp, where 0 means equal.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CompareBlocks(void* p0, void* p1, uint p2);

    /// <summary>
    /// Takes a wide destination, a wide source and a uint count, and returns a char pointer. The
    /// count is in characters, so the destination needs twice that many bytes.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe char* CopyWideBuffer(char* p0, char* p1, uint p2);

    /// <summary>
    /// Narrow form of CopyWideBuffer; here the count and the bytes agree one to one.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* CopyNarrowBuffer(sbyte* p0, sbyte* p1, uint p2);

    /// <summary>
    /// Wide concatenation-shaped call; the destination must hold its current text plus the appended
    /// characters plus a terminator.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe char* ConcatWideBuffer(char* p0, char* p1, uint p2);

    /// <summary>
    /// Narrow concatenation-shaped call with a uint limit; a result pointer of sbyte* comes back.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* ConcatNarrowBuffer(sbyte* p0, sbyte* p1, uint p2);

    /// <summary>
    /// memset-shaped: a block, an int fill value and a uint byte count, returning an untyped
    /// pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* FillBlock(void* p0, int p1, uint p2);

    /// <summary>
    /// memcpy-shaped signature, with a destination, a source and a byte count, declared as native
    /// without DllImport.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* MoveBlock(void* p0, void* p1, uint p2);

    /// <summary>
    /// Takes nothing and returns an ACE_Allocator pointer, with no argument to choose between
    /// allocators.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ACE_Allocator* GetDefaultAllocator();

    /// <summary>
    /// Takes a narrow string and a uint bound and returns a uint, so the size reported can be held
    /// to the bound given.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint GetStringSize(sbyte* p0, uint p1);

    /// <summary>
    /// Takes an address and returns a new pointer of the same type; ReleaseAddress is the matching
    /// teardown.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ACE_INET_Addr* CloneAddress(ACE_INET_Addr* p0);

    /// <summary>
    /// Teardown for an address from CloneAddress or CreateAddress; the pointer must not be used
    /// after it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ReleaseAddress(ACE_INET_Addr* p0);

    /// <summary>
    /// Takes the address to fill, a ushort port-sized value, a narrow string and two ints, and
    /// returns an int status that callers must test.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SetAddressFromString(ACE_INET_Addr* p0, ushort p1, sbyte* p2, int p3, int p4);

    /// <summary>
    /// Compares p2 bytes as unsigned values and returns 0 when they are equal, otherwise the sign
    /// of the first difference. With a length of 0 it returns 0 without reading either block.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int memcmp(void* p0, void* p1, uint p2);

    /// <summary>
    /// Nothrow overload of AllocateBytes; callers must check for a null result instead of expecting
    /// an exception.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* AllocateBytes(uint p0, std.nothrow_t* p1);

    /// <summary>
    /// Bounded format: p1 is the full buffer size, terminator included. If the output would not
    /// fit, it writes no formatted text and returns -1, so "hello" needs p1 of at least 6.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int vsprintf_s(sbyte* p0, uint p1, sbyte* p2, sbyte* p3);

    /// <summary>
    /// Takes an SSL context and an int mode and returns an int status.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SetContextMode(ACE_SSL_Context* p0, int p1);

    /// <summary>
    /// Loads from a narrow path into the SSL context; the int p2 is a format or type selector, and
    /// the int result must be tested.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int LoadCertificate(ACE_SSL_Context* p0, sbyte* p1, int p2);

    /// <summary>
    /// Same shape as LoadCertificate, but for the private key; a context normally needs both calls
    /// to succeed before use.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int LoadPrivateKey(ACE_SSL_Context* p0, sbyte* p1, int p2);

    /// <summary>
    /// Takes a narrow path and a uint length, and returns an int status that callers use to decide
    /// whether to proceed.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ValidatePath(sbyte* p0, uint p1);

    /// <summary>
    /// Returns a new SSL context pointer from an existing one; ReleaseContext is the counterpart.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ACE_SSL_Context* CloneContext(ACE_SSL_Context* p0);

    /// <summary>
    /// Teardown for CloneContext and CreateSslContext results; the context must not be in use by a
    /// stream when released.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ReleaseContext(ACE_SSL_Context* p0);

    /// <summary>
    /// Copy-shaped call on a connector; each pointer it returns needs its own ReleaseConnector.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ACE_SOCK_Connector* CloneConnector(ACE_SOCK_Connector* p0);

    /// <summary>
    /// Teardown for a connector; after it runs, ConnectStream calls must not use that pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ReleaseConnector(ACE_SOCK_Connector* p0);

    /// <summary>
    /// Copy-shaped call on a socket stream, paired with ReleaseStream.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ACE_SOCK_Stream* CloneStream(ACE_SOCK_Stream* p0);

    /// <summary>
    /// Teardown for a stream pointer; GetSockStreamHandle is not valid on it afterwards.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ReleaseStream(ACE_SOCK_Stream* p0);

    /// <summary>
    /// Sends p2 bytes from p1 to the address p3 with the int flags p4, and returns an int, usually
    /// a byte count or -1. The address type is the base ACE_Addr.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SendDatagram(ACE_SOCK_Dgram* p0, void* p1, uint p2, ACE_Addr* p3, int p4);

    /// <summary>
    /// Takes an SSL socket and an int mode and returns an int status; SetContextMode has the same
    /// shape, but on the context.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SetSslMode(ACE_SSL_SOCK* p0, int p1);

    /// <summary>
    /// Takes nothing and returns a new SSL context pointer, with no configuration arguments;
    /// certificate and key loading follow separately.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ACE_SSL_Context* CreateSslContext();

    /// <summary>
    /// Joins an SSL stream with a context and returns the stream type; the context must outlive the
    /// stream.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ACE_SSL_SOCK_Stream* AttachSslContext(ACE_SSL_SOCK_Stream* p0, ACE_SSL_Context* p1);

    /// <summary>
    /// Takes only the SSL stream and returns nothing; after it runs, reads and writes on that
    /// stream must not be made.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CloseSslStream(ACE_SSL_SOCK_Stream* p0);

    /// <summary>
    /// Takes an IPC endpoint and an int and returns an int status.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SetSapOption(ACE_IPC_SAP* p0, int p1);

    /// <summary>
    /// Returns an untyped native handle from an IPC endpoint; the endpoint keeps ownership, so it
    /// should not be closed with CloseHandle separately.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* GetSapHandle(ACE_IPC_SAP* p0);

    /// <summary>
    /// Copy-shaped call on a datagram socket, paired in use with CloseDgram.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ACE_SOCK_Dgram* CloneDgram(ACE_SOCK_Dgram* p0);

    /// <summary>
    /// Opens a datagram socket on the given local address with three int options, and returns an
    /// int status that callers must test before sending.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int OpenDgram(ACE_SOCK_Dgram* p0, ACE_Addr* p1, int p2, int p3, int p4);

    /// <summary>
    /// Closes a datagram socket opened by OpenDgram; SendDatagram and ReceiveDatagram must not
    /// follow on it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CloseDgram(ACE_SOCK_Dgram* p0);

    /// <summary>
    /// Receives into p1 up to p2 bytes, fills p3 with the sender's address, and returns an int,
    /// usually a byte count or -1. The buffer must hold p2 bytes.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ReceiveDatagram(ACE_SOCK_Dgram* p0, void* p1, uint p2, ACE_Addr* p3, int p4);

    /// <summary>
    /// Sets a ushort port and a uint address on p0 with two more ints, and returns an int status.
    /// The uint carries a 32-bit IPv4-sized value.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SetAddressPort(ACE_INET_Addr* p0, ushort p1, uint p2, int p3, int p4);

    /// <summary>
    /// Writes through a pointer to a pointer and returns nothing; the caller's void* slot must be
    /// writable.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CollectHandles(void** p0);

    /// <summary>
    /// Takes a timer operation selector and returns a 64-bit count, which does not wrap in practice
    /// as a 32-bit one would.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern ulong GetHighResTime(ACE_OS.ACE_HRTimer_Op p0);

    /// <summary>
    /// Takes nothing and returns an int; it gives a timer resolution value with no argument to
    /// choose a timer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern int GetTimerResolution();

    /// <summary>
    /// Takes a narrow name and returns an int status; the name must be zero-terminated.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CheckNamedResource(sbyte* p0);

    /// <summary>
    /// Takes only a memory address object and returns nothing; afterwards the address holds
    /// whatever state the native reset gives it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ResetMemAddr(ACE_MEM_Addr* p0);

    /// <summary>
    /// Connects a stream through a connector to address p2 within the timeout p3, with optional
    /// local address p4 and four ints. It returns an int status, and the stream is usable only on
    /// success.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ConnectStream(ACE_SOCK_Connector* p0, ACE_SOCK_Stream* p1, ACE_Addr* p2, ACE_Time_Value* p3, ACE_Addr* p4, int p5, int p6, int p7, int p8);

    /// <summary>
    /// Four-argument connect with only stream, address and timeout; the other options of
    /// ConnectStream are not passed here.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ConnectStreamDefault(ACE_SOCK_Connector* p0, ACE_SOCK_Stream* p1, ACE_Addr* p2, ACE_Time_Value* p3);

    /// <summary>
    /// Memory-stream connect taking an INET address, a timeout, a local address and three ints; the
    /// address type is ACE_INET_Addr rather than the base ACE_Addr.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ConnectMemStream(ACE_MEM_Connector* p0, ACE_MEM_Stream* p1, ACE_INET_Addr* p2, ACE_Time_Value* p3, ACE_Addr* p4, int p5, int p6, int p7);

    /// <summary>
    /// Copy-shaped call on an SSL connector, paired with ReleaseSslConnector.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ACE_SSL_SOCK_Connector* CloneSslConnector(ACE_SSL_SOCK_Connector* p0);

    /// <summary>
    /// Teardown for an SSL connector; later ConnectSslStream calls must not use it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ReleaseSslConnector(ACE_SSL_SOCK_Connector* p0);

    /// <summary>
    /// SSL counterpart of ConnectStream with three trailing ints instead of four, returning an int
    /// status.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ConnectSslStream(ACE_SSL_SOCK_Connector* p0, ACE_SSL_SOCK_Stream* p1, ACE_Addr* p2, ACE_Time_Value* p3, ACE_Addr* p4, int p5, int p6, int p7);

    /// <summary>
    /// Four-argument SSL connect mirroring ConnectStreamDefault, returning an int status.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ConnectSslStreamDefault(ACE_SSL_SOCK_Connector* p0, ACE_SSL_SOCK_Stream* p1, ACE_Addr* p2, ACE_Time_Value* p3);

    /// <summary>
    /// Opens a base socket for the given address and returns an int status.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int OpenSocket(ACE_SOCK* p0, ACE_Addr* p1);

    /// <summary>
    /// Reads up to p2 bytes into p1 with a timeout, and returns an int count or status. The buffer
    /// must hold p2 bytes.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ReceiveBytes(ACE_SOCK_IO* p0, void* p1, uint p2, ACE_Time_Value* p3);

    /// <summary>
    /// Same as ReceiveBytes, with an added int flags argument before the timeout.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ReceiveBytesWithFlags(ACE_SOCK_IO* p0, void* p1, uint p2, int p3, ACE_Time_Value* p4);

    /// <summary>
    /// Takes only the memory stream pointer and returns nothing; the stream is unusable afterwards.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CloseMemStream(ACE_MEM_Stream* p0);

    /// <summary>
    /// Returns an int handle for the memory stream, a different type from the void* returned by
    /// GetSslSockHandle.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetMemStreamHandle(ACE_MEM_Stream* p0);

    /// <summary>
    /// Returns an int handle for a socket stream; the stream keeps ownership of it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetSockStreamHandle(ACE_SOCK_Stream* p0);

    /// <summary>
    /// Returns an untyped handle, void*, for an SSL socket, unlike the int-returning handle
    /// getters.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* GetSslSockHandle(ACE_SSL_SOCK* p0);

    /// <summary>
    /// Parses a narrow address string of uint length into p0 with an int option, and returns an int
    /// status that must be checked before using p0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ParseAddress(ACE_INET_Addr* p0, sbyte* p1, uint p2, int p3);

    /// <summary>
    /// Reads up to p2 bytes into p1 with an int flags value over a memory channel, and returns an
    /// int count or status.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ReceiveMemIo(ACE_MEM_IO* p0, void* p1, uint p2, int p3);

    /// <summary>
    /// Sends p2 bytes from p1 over a memory channel, and returns an int count or status; there is
    /// no flags argument here.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SendMemIo(ACE_MEM_IO* p0, void* p1, uint p2);

    /// <summary>
    /// Reads up to p2 bytes into p1 with int flags from an SSL stream, and returns an int count or
    /// status.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ReceiveSslStream(ACE_SSL_SOCK_Stream* p0, void* p1, uint p2, int p3);

    /// <summary>
    /// Writes p2 bytes from p1 to an SSL stream, and returns an int count or status; a return below
    /// p2 means only part was sent.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SendSslStream(ACE_SSL_SOCK_Stream* p0, void* p1, uint p2);

    /// <summary>
    /// Returns an int handle for an SSL stream; GetSslSockHandle returns void* for the base SSL
    /// socket type.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetSslStreamHandle(ACE_SSL_SOCK_Stream* p0);

    /// <summary>
    /// Takes an SSL stream and an address and returns an int status.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SetSslStreamPeer(ACE_SSL_SOCK_Stream* p0, ACE_Addr* p1);

    /// <summary>
    /// Sets a ushort port-sized value on a memory address and returns the same address type.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ACE_MEM_Addr* SetMemAddrPort(ACE_MEM_Addr* p0, ushort p1);

    /// <summary>
    /// Copy-shaped call on an acceptor, paired in use with CloseAcceptor.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ACE_SOCK_Acceptor* CloneAcceptor(ACE_SOCK_Acceptor* p0);

    /// <summary>
    /// Opens an acceptor on a local address with four int options, and returns an int status;
    /// AcceptStream works only after this succeeds.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int OpenAcceptor(ACE_SOCK_Acceptor* p0, ACE_Addr* p1, int p2, int p3, int p4, int p5);

    /// <summary>
    /// Returns an int handle for the acceptor; the acceptor keeps ownership of it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetAcceptorHandle(ACE_SOCK_Acceptor* p0);

    /// <summary>
    /// Teardown for an acceptor opened by OpenAcceptor; pending AcceptStream calls should end
    /// first.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CloseAcceptor(ACE_SOCK_Acceptor* p0);

    /// <summary>
    /// Accepts into the stream p1, filling the peer address p2, with timeout p3 and two ints. It
    /// returns an int status, and the stream is usable only on success.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int AcceptStream(ACE_SOCK_Acceptor* p0, ACE_SOCK_Stream* p1, ACE_Addr* p2, ACE_Time_Value* p3, int p4, int p5);

    /// <summary>
    /// Copy-shaped call on a memory stream; CloseMemStream acts on the same type.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ACE_MEM_Stream* CloneMemStream(ACE_MEM_Stream* p0);

    /// <summary>
    /// Unlike OpenAcceptor, which returns an int status, this returns an SSL acceptor pointer; the
    /// arguments are otherwise the same address and four ints.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ACE_SSL_SOCK_Acceptor* OpenSslAcceptor(ACE_SSL_SOCK_Acceptor* p0, ACE_Addr* p1, int p2, int p3, int p4, int p5);

    /// <summary>
    /// Teardown for an SSL acceptor; AcceptSslStream must not be called on it afterwards.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CloseSslAcceptor(ACE_SSL_SOCK_Acceptor* p0);

    /// <summary>
    /// Same arguments as OpenSslAcceptor but returns an int status, so success is read from the
    /// number, not from a pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ReopenSslAcceptor(ACE_SSL_SOCK_Acceptor* p0, ACE_Addr* p1, int p2, int p3, int p4, int p5);

    /// <summary>
    /// Returns an int handle for an SSL acceptor.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetSslAcceptorHandle(ACE_SSL_SOCK_Acceptor* p0);

    /// <summary>
    /// SSL form of AcceptStream with the same argument order, returning an int status.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int AcceptSslStream(ACE_SSL_SOCK_Acceptor* p0, ACE_SSL_SOCK_Stream* p1, ACE_Addr* p2, ACE_Time_Value* p3, int p4, int p5);

    /// <summary>
    /// Builds an INET address at p0 from a ushort port-sized value and a uint address, and returns
    /// that pointer; ReleaseAddress is its teardown.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ACE_INET_Addr* CreateAddress(ACE_INET_Addr* p0, ushort p1, uint p2);

    /// <summary>
    /// Copy-shaped call on a memory acceptor, paired with CloseMemAcceptor.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ACE_MEM_Acceptor* CloneMemAcceptor(ACE_MEM_Acceptor* p0);

    /// <summary>
    /// Teardown for a memory acceptor; AcceptMemStream must not follow.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CloseMemAcceptor(ACE_MEM_Acceptor* p0);

    /// <summary>
    /// Opens a memory acceptor on a memory address with three int options, and returns an int
    /// status.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int OpenMemAcceptor(ACE_MEM_Acceptor* p0, ACE_MEM_Addr* p1, int p2, int p3, int p4);

    /// <summary>
    /// Accepts into a memory stream with a memory address, a timeout and two ints, and returns an
    /// int status.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int AcceptMemStream(ACE_MEM_Acceptor* p0, ACE_MEM_Stream* p1, ACE_MEM_Addr* p2, ACE_Time_Value* p3, int p4, int p5);

    /// <summary>
    /// Takes nothing and returns an untyped pointer; the value comes from native state only.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _getFiberPtrId();

    /// <summary>
    /// C runtime call taking an int error code and returning nothing; callers should not rely on
    /// code after it running.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void _amsg_exit(int p0);

    /// <summary>
    /// Sets up the C runtime's global cookie used by stack buffer checks; it must run before any
    /// function that checks the cookie is entered.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void __security_init_cookie();

    /// <summary>
    /// Suspends the calling thread for p0 milliseconds. A value of 0 gives up the rest of the time
    /// slice to other ready threads, and the managed thread cannot be interrupted while inside this
    /// native wait.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void Sleep(uint p0);

    /// <summary>
    /// With no CharSet given, the string argument is marshaled as a narrow ANSI char pointer, so
    /// characters outside the system code page may not survive.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void LogMessageWithException(string p0, System.Exception p1);

    /// <summary>
    /// Single-string form of LogMessageWithException, with the same ANSI string marshaling and no
    /// return value.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void LogMessage(string p0);

    /// <summary>
    /// Takes no arguments and returns nothing, so whether anything was written cannot be checked
    /// from here.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void FlushLog();

    /// <summary>
    /// Cdecl import taking two managed exception references and returning nothing.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void CombineExceptions(System.Exception p0, System.Exception p1);

    /// <summary>
    /// The delegate is marshaled as a native function pointer. The caller must keep a reference to
    /// it for as long as native code may call it, because a collected delegate leaves native code
    /// with a dangling pointer.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void RegisterEventHandler(System.EventHandler p0);

    /// <summary>
    /// Runs the C runtime's exit-time cleanup, such as flushing streams and calling registered exit
    /// functions, without ending the process.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void _cexit();

    /// <summary>
    /// Takes an _EXCEPTION_POINTERS pointer and returns an int filter result.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    /// <summary>
    /// C++ std::terminate: calls the current terminate handler, which by default calls abort, and
    /// never returns to the caller.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void terminate();

    /// <summary>
    /// Encodes a pointer with a per-process secret value; only _decode_pointer in the same process
    /// turns it back. A round trip through both returns the original pointer.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _encode_pointer(void* p0);

    /// <summary>
    /// Reverses _encode_pointer. Decoding a pointer that was never encoded yields an unrelated
    /// value, not the input.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _decode_pointer(void* p0);

    /// <summary>
    /// Returns the encoded form of null; stored encoded pointers should be compared with this
    /// value, not with a literal null.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _encoded_null();

    /// <summary>
    /// Setter for the seconds part of an ACE_Time_Value, mirroring GetTimeValueSeconds.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void SetTimeValueSeconds(ACE_Time_Value* p0, int p1);

    /// <summary>
    /// Setter for the microseconds part; a microsecond field holds values below 1,000,000, so
    /// 1,500,000 would need a normalizing step to move one second across.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void SetTimeValueMicros(ACE_Time_Value* p0, int p1);

    /// <summary>
    /// Reads the int microseconds part; together with GetTimeValueSeconds it gives the full time
    /// value.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetTimeValueMicros(ACE_Time_Value* p0);

    /// <summary>
    /// Takes two ACE_Time_Value pointers and returns one of that type; it allocates no new object
    /// from its shape alone.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ACE_Time_Value* MaxTimeValue(ACE_Time_Value* p0, ACE_Time_Value* p1);
}
