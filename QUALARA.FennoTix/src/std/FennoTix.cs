using System;
using System.Runtime.InteropServices;
// Decompiled std handle structs of the native half (Module1*.cs, left out of the build); no API file uses them.
#if MODULE1

namespace std {
   [ Microsoft.VisualC.MiscellaneousBits( 0x40 ) ]
   [ Microsoft.VisualC.DebugInfoInPDB ]
   [ System.Runtime.CompilerServices.NativeCppClass ]
   internal unsafe struct PlainHandle {
      [ System.Runtime.CompilerServices.SpecialName ]
      public static void CopyFrom( PlainHandle* target, PlainHandle* source ) {
      }
   }
}

[ System.Runtime.CompilerServices.NativeCppClass ]
[ Microsoft.VisualC.MiscellaneousBits( 0x40 ) ]
[ Microsoft.VisualC.DebugInfoInPDB ]
[ StructLayout( LayoutKind.Sequential, Size = 4 ) ]
internal unsafe struct RefCountedHandle {
   /// <summary>
   /// Copies the source value into the target, then adds a reference for the new copy. The value
   /// already in the target is overwritten without being released, so a caller reusing a slot must
   /// call ReleaseRef on it first or that reference is never dropped.
   /// </summary>
   [ System.Runtime.CompilerServices.SpecialName ]
   public static void AssignFrom( RefCountedHandle* target, RefCountedHandle* source ) {
      *( ( int* )target ) = *( ( int* )source );
      // A zero source yields an empty target and touches no counter.
      if ( *( ( int* )target ) != 0 ) {
         // The count is kept 0x60 bytes into the object the value points at. The increment is
         // interlocked because other threads may hold copies of the same object.
         Module1.InterlockedIncrement( *( ( int* )target ) + 0x60 );
      }
   }
   /// <summary>
   /// Drops the reference held by this slot. The slot keeps its old value afterwards, so it must
   /// not be released twice or read again without a fresh assign.
   /// </summary>
   [ System.Runtime.CompilerServices.SpecialName ]
   public static void ReleaseRef( RefCountedHandle* handle ) {
      // An empty slot holds no reference, so nothing is released.
      if ( *( ( int* )handle ) != 0 ) {
         // The reference is taken by bumping the count at offset 0x60 but dropped through
         // ReleaseEndpoint, so the two calls must stay matched as a pair.
         Module1.ReleaseEndpoint( *( ( int* )handle ) );
      }
   }
}

[ System.Runtime.CompilerServices.NativeCppClass ]
[ Microsoft.VisualC.MiscellaneousBits( 0x40 ) ]
[ Microsoft.VisualC.DebugInfoInPDB ]
[ StructLayout( LayoutKind.Sequential, Size = 4 ) ]
internal unsafe struct RefCountedToken {
   /// <summary>
   /// The target is overwritten without releasing its previous value, so the caller must release
   /// that value first.
   /// </summary>
   [ System.Runtime.CompilerServices.SpecialName ]
   public static void AssignFrom( RefCountedToken* target, RefCountedToken* source ) {
      *( ( int* )target ) = *( ( int* )source );
      if ( *( ( int* )target ) != 0 ) {
         // Increments the interlocked counter 0x60 bytes into the pointed object, the same offset
         // RefCountedHandle uses.
         Module1.InterlockedIncrement( *( ( int* )target ) + 0x60 );
      }
   }
   [ System.Runtime.CompilerServices.SpecialName ]
   public static void ReleaseRef( RefCountedToken* handle ) {
      if ( *( ( int* )handle ) != 0 ) {
         Module1.ReleaseEndpoint( *( ( int* )handle ) );
      }
   }
}

[ System.Runtime.CompilerServices.NativeCppClass ]
[ Microsoft.VisualC.MiscellaneousBits( 0x40 ) ]
[ Microsoft.VisualC.DebugInfoInPDB ]
[ StructLayout( LayoutKind.Sequential, Size = 4 ) ]
internal unsafe struct ResourceHandle {
   /// <summary>
   /// The target's previous value is not released, so free it before reusing the slot.
   /// </summary>
   [ System.Runtime.CompilerServices.SpecialName ]
   public static void AssignResource( ResourceHandle* target, ResourceHandle* source ) {
      *( ( int* )target ) = *( ( int* )source );
      if ( *( ( int* )target ) != 0 ) {
         Module1.AddReference( *( ( int* )target ) );
      }
   }
   [ System.Runtime.CompilerServices.SpecialName ]
   public static void ReleaseResource( ResourceHandle* handle ) {
      // A zero value is skipped, so releasing an empty slot is harmless.
      if ( *( ( int* )handle ) != 0 ) {
         Module1.ReleaseReference( *( ( int* )handle ) );
      }
   }
}

namespace std {
   [ Microsoft.VisualC.MiscellaneousBits( 0x40 ) ]
   [ Microsoft.VisualC.DebugInfoInPDB ]
   [ System.Runtime.CompilerServices.NativeCppClass ]
   internal unsafe struct ChannelHandle {
      [ System.Runtime.CompilerServices.SpecialName ]
      public static void AssignChannel( ChannelHandle* target, ChannelHandle* source ) {
      }
   }
}

namespace std {
   [ Microsoft.VisualC.MiscellaneousBits( 0x40 ) ]
   [ Microsoft.VisualC.DebugInfoInPDB ]
   [ System.Runtime.CompilerServices.NativeCppClass ]
   internal unsafe struct SessionHandle {
      [ System.Runtime.CompilerServices.SpecialName ]
      public static void AssignSession( SessionHandle* target, SessionHandle* source ) {
      }
   }
}

namespace std {
   [ Microsoft.VisualC.MiscellaneousBits( 0x40 ) ]
   [ Microsoft.VisualC.DebugInfoInPDB ]
   [ System.Runtime.CompilerServices.NativeCppClass ]
   internal unsafe struct TimerHandle {
      [ System.Runtime.CompilerServices.SpecialName ]
      public static void AssignTimer( TimerHandle* target, TimerHandle* source ) {
      }
   }
}

[ System.Runtime.CompilerServices.NativeCppClass ]
[ Microsoft.VisualC.MiscellaneousBits( 0x40 ) ]
[ Microsoft.VisualC.DebugInfoInPDB ]
[ StructLayout( LayoutKind.Sequential, Size = 4 ) ]
internal unsafe struct BufferHandle {
   [ System.Runtime.CompilerServices.SpecialName ]
   public static void AssignBuffer( BufferHandle* target, BufferHandle* source ) {
      *( ( int* )target ) = *( ( int* )source );
      if ( *( ( int* )target ) != 0 ) {
         Module1.AddReference( *( ( int* )target ) );
      }
   }
   [ System.Runtime.CompilerServices.SpecialName ]
   public static void ReleaseBuffer( BufferHandle* handle ) {
      // Only a nonzero value holds a reference to drop.
      if ( *( ( int* )handle ) != 0 ) {
         Module1.ReleaseReference( *( ( int* )handle ) );
      }
   }
}

namespace std {
   [ Microsoft.VisualC.MiscellaneousBits( 0x40 ) ]
   [ Microsoft.VisualC.DebugInfoInPDB ]
   [ System.Runtime.CompilerServices.NativeCppClass ]
   internal unsafe struct QueueHandle {
      [ System.Runtime.CompilerServices.SpecialName ]
      public static void AssignQueue( QueueHandle* target, QueueHandle* source ) {
      }
   }
}

namespace std {
   [ Microsoft.VisualC.MiscellaneousBits( 0x40 ) ]
   [ Microsoft.VisualC.DebugInfoInPDB ]
   [ System.Runtime.CompilerServices.NativeCppClass ]
   internal unsafe struct StreamHandle {
      [ System.Runtime.CompilerServices.SpecialName ]
      public static void AssignStream( StreamHandle* target, StreamHandle* source ) {
      }
   }
}

namespace std {
   [ Microsoft.VisualC.MiscellaneousBits( 0x40 ) ]
   [ Microsoft.VisualC.DebugInfoInPDB ]
   [ System.Runtime.CompilerServices.NativeCppClass ]
   internal unsafe struct SocketHandle {
      [ System.Runtime.CompilerServices.SpecialName ]
      public static void AssignSocket( SocketHandle* target, SocketHandle* source ) {
      }
   }
}

namespace std {
   [ Microsoft.VisualC.MiscellaneousBits( 0x40 ) ]
   [ Microsoft.VisualC.DebugInfoInPDB ]
   [ System.Runtime.CompilerServices.NativeCppClass ]
   internal unsafe struct ThreadHandle {
      [ System.Runtime.CompilerServices.SpecialName ]
      public static void AssignThread( ThreadHandle* target, ThreadHandle* source ) {
      }
   }
}

namespace std {
   [ Microsoft.VisualC.MiscellaneousBits( 0x40 ) ]
   [ Microsoft.VisualC.DebugInfoInPDB ]
   [ System.Runtime.CompilerServices.NativeCppClass ]
   internal unsafe struct LockHandle {
      [ System.Runtime.CompilerServices.SpecialName ]
      public static void AssignLock( LockHandle* target, LockHandle* source ) {
      }
   }
}

namespace std {
   [ Microsoft.VisualC.MiscellaneousBits( 0x40 ) ]
   [ Microsoft.VisualC.DebugInfoInPDB ]
   [ System.Runtime.CompilerServices.NativeCppClass ]
   internal unsafe struct EventHandle {
      [ System.Runtime.CompilerServices.SpecialName ]
      public static void AssignEvent( EventHandle* target, EventHandle* source ) {
      }
   }
}

namespace std {
   [ Microsoft.VisualC.MiscellaneousBits( 0x40 ) ]
   [ Microsoft.VisualC.DebugInfoInPDB ]
   [ System.Runtime.CompilerServices.NativeCppClass ]
   internal unsafe struct PoolHandle {
      [ System.Runtime.CompilerServices.SpecialName ]
      public static void AssignPool( PoolHandle* target, PoolHandle* source ) {
      }
   }
}

namespace std {
   [ Microsoft.VisualC.MiscellaneousBits( 0x40 ) ]
   [ Microsoft.VisualC.DebugInfoInPDB ]
   [ System.Runtime.CompilerServices.NativeCppClass ]
   internal unsafe struct CursorHandle {
      [ System.Runtime.CompilerServices.SpecialName ]
      public static void AssignCursor( CursorHandle* target, CursorHandle* source ) {
      }
   }
}

namespace std {
   [ Microsoft.VisualC.MiscellaneousBits( 0x40 ) ]
   [ Microsoft.VisualC.DebugInfoInPDB ]
   [ System.Runtime.CompilerServices.NativeCppClass ]
   internal unsafe struct MutexHandle {
      [ System.Runtime.CompilerServices.SpecialName ]
      public static void AssignMutex( MutexHandle* target, MutexHandle* source ) {
      }
   }
}

#endif
namespace QUALARA.FennoTix {
   /// <summary>
   /// Zero is ActNull, which is also the value of an unset field of this type.
   /// </summary>
   public enum BdiActivityType {
      ActForwardMsgClosed = 23,
      ActStatusUpdate = 22,
      ActRowDeleted = 21,
      ActRowModified = 20,
      ActRowAdded = 19,
      ActCannedMessage = 18,
      ActMulticastACKSent = 17,
      ActMulticastMCR = 16,
      ActMulticastRead = 15,
      ActMulticastACKReceived = 14,
      ActMsgRead = 13,
      ActMCR = 12,
      ActResponseMessageSent = 11,
      ActResponseMessageReceived = 10,
      ActReverseMessageSent = 9,
      ActReverseMessageReceived = 8,
      ActForwardGOTAPDelivered = 7,
      ActForwardGOTAPQueued = 6,
      ActForwardMessageDelivered = 5,
      ActForwardMessageQueued = 4,
      ActForwardMessageAccepted = 3,
      ActWRU = 2,
      ActRegistration = 1,
      ActNull = 0
   }
   /// <summary>
   /// Bit positions differ from MsgIMessageFlags for the same-named options; for example,
   /// RspAllowed is 32 here and 16 there. Convert the names one by one rather than casting between
   /// the two enums.
   /// </summary>
   [Flags]
   public enum BdiFlags {
      Priority = 1,
      GatewayMsg = 32768,
      TruncAllowed = 128,
      RetMsgDetail = 64,
      RspAllowed = 32,
      AckRequired = 16,
      AllowCanRsp = 8,
      ReadRcpt = 4,
      DeliveryRcpt = 2,
      None = 0
   }
   /// <summary>
   /// BMI codes all share the high bits 0x41300000; for example, MemoryError 1093664768 is
   /// 0x41300000 + 0. Success is the only zero value, so a nonzero result means failure.
   /// </summary>
   public enum BmiErrorCode {
      ParseError = 1093664771,
      OChannelDuplicateAdvice = 1093665282,
      OChannelDuplication = 1093665281,
      IChannelDuplication = 1093665280,
      FrameWindowViolation = 1093665035,
      FrameNotAvailable = 1093665034,
      OChannelEmpty = 1093665033,
      OChannelNotConnected = 1093665032,
      OChannelAlreadyConnected = 1093665031,
      NoOChannelError = 1093665030,
      IChannelNotConnected = 1093665029,
      IChannelAlreadyConnected = 1093665028,
      IChannelIncomplete = 1093665027,
      NoIChannelError = 1093665026,
      Unsupported = 1093665025,
      StateError = 1093665024,
      ITCError = 1093664774,
      InternalError = 1093664773,
      AceError = 1093664772,
      SocketError = 1093664770,
      FileNotFound = 1093664769,
      MemoryError = 1093664768,
      Success = 0
   }
   /// <summary>
   /// Zero is NullValue, which is also the value of an unset field of this type.
   /// </summary>
   public enum CfgValueType {
      DoubleValue = 5,
      StringValue = 4,
      DataValue = 3,
      BoolValue = 2,
      Int64Value = 1,
      NullValue = 0
   }
   /// <summary>
   /// CMI codes sit in the 0x41700000 range; for example, UnrecognizedPdu 1097859072 is 0x41700000.
   /// ForwardMessageQueued is 0x41700100, well above the failure codes.
   /// </summary>
   public enum CmiErrorCode {
      ForwardMessageQueued = 1097859328,
      MessageBumped = 1097859091,
      TransactionNotSupported = 1097859090,
      DecryptionFailed = 1097859089,
      EncryptionFailed = 1097859088,
      DeviceQueueFull = 1097859087,
      OTADeadlineReached = 1097859086,
      UnknownMessageID = 1097859085,
      UnSetAppID = 1097859084,
      InvalidAppID = 1097859083,
      UnBoundSif = 1097859082,
      SifAlreadyBound = 1097859081,
      NoCookie = 1097859080,
      InvalidCookie = 1097859079,
      DecodeError = 1097859078,
      DeliveryFailed = 1097859077,
      DeviceNotEnabled = 1097859076,
      DeviceNotRegistered = 1097859075,
      NoSuchDevice = 1097859074,
      UnexpectedResponse = 1097859073,
      UnrecognizedPdu = 1097859072,
      Success = 0
   }
   public enum CmiMsgXStatus {
      NoOtap = 7,
      InvalidReq = 6,
      InvalidParam = 5,
      InvalidOpCode = 4,
      WrongPW = 3,
      RetranReq = 2,
      ReadPrivate = 1,
      Read = 0
   }
   public enum ConnectionState {
      DisconnectFailed = 7,
      Disconnected = 6,
      Disconnecting = 5,
      Reconnecting = 4,
      Broken = 3,
      Failed = 2,
      Connected = 1,
      Connecting = 0
   }
   public enum DpiAddressType {
      Phone = 6,
      Fax = 5,
      IM = 4,
      Pager = 2,
      Email = 1,
      MDT = 8,
      SDP = 7,
      WCTP = 3
   }
   /// <summary>
   /// Only the top six bits are used, one per transport. Bit 31 needs an unchecked cast because it
   /// does not fit in a positive int.
   /// </summary>
   [Flags]
   public enum DpiAliasSecurityFlags {
      DisallowTNPP = unchecked( ( int )2147483648 ),
      DisallowTAP = 1073741824,
      DisallowSDP = 536870912,
      DisallowMDT = 268435456,
      DisallowPager = 134217728,
      DisallowEmail = 67108864,
      NoRestrictions = 0
   }
   public enum DpiAliasType {
      Imsi = 0,
      Group = 2,
      Isa = 1,
      Device = 0
   }
   [Flags]
   public enum DpiCanGroupFlags {
      Public = 1,
      NoFlags = 0
   }
   /// <summary>
   /// The two GOTAP control bits sit at bits 24 and 25, apart from the sync bits in the low 14
   /// bits.
   /// </summary>
   [Flags]
   public enum DpiDevFlag {
      ReIssueGotap = 16777216,
      ResetGotap = 33554432,
      SyncStatusMsgs = 8192,
      SyncDevSettings = 4096,
      DisableUsrChgRL = 2048,
      SyncDisplayStr = 1024,
      DisableDrlRply = 512,
      SyncCanAdr = 256,
      SyncCanMsg = 128,
      SyncMcrMsg = 64,
      SyncScan = 32,
      SyncIS = 16,
      SyncHix = 8,
      UseDefaultAppId = 4,
      Fixed = 2,
      Reserved = 1,
      NoFlags = 0
   }
   public enum DpiDevModeType {
      DevModeType_Disposed = 3,
      DevModeType_Deny = 2,
      DevModeType_StandBy = 1,
      DevModeType_Grant = 0
   }
   /// <summary>
   /// The numbering is identical to DpiDevOtarType, so the two state sets line up value for value.
   /// </summary>
   public enum DpiDevOtapType {
      Searching = 5,
      Disabled = 4,
      Waiting = 3,
      Executing = 2,
      Sending = 1,
      Idle = 0
   }
   public enum DpiDevOtarType {
      Searching = 5,
      Disabled = 4,
      Waiting = 3,
      Executing = 2,
      Sending = 1,
      Idle = 0
   }
   public enum DpiDevStateType {
      DevStateType_GrantToStdBy = 6,
      DevStateType_StdByToGrant = 5,
      DevStateType_StandByLost = 4,
      DevStateType_StandBy = 3,
      DevStateType_GrantLost = 2,
      DevStateType_Grant = 1,
      DevStateType_Deny = 0
   }
   [Flags]
   public enum DpiEncDevFlag {
      ReIssueOTAR = 16,
      IssueNewKey = 8,
      ResetOTAR = 4,
      Encryption = 2,
      Verify = 1,
      NoFlags = 0
   }
   /// <summary>
   /// DPI codes sit in the 0x41800000 range; for example, UnrecognizedPdu 1098907648 is 0x41800000.
   /// </summary>
   public enum DpiErrorCode {
      TransactionNotSupported = 1098907651,
      InvalidReFLEXAddress = 1098907650,
      UnexpectedResponse = 1098907649,
      UnrecognizedPdu = 1098907648,
      Success = 0
   }
   [Flags]
   public enum DpiFreqFlag {
      MSI = 2,
      TenKHz = 1,
      NoFlags = 0
   }
   [Flags]
   public enum DpiGroupFlag {
      NoAcknowledgments = 32,
      ISFramesOnly = 16,
      NoDrlEncoding = 8,
      UseBruteForce = 4,
      DetailedView = 2,
      Encryption = 1,
      NoFlags = 0
   }
   [Flags]
   public enum DpiGroupListFlag {
      UsePersonalDrop = 8,
      UnEncrypted = 4,
      Silent = 2,
      NoDRL = 1,
      NoFlags = 0
   }
   [Flags]
   public enum DpiIsaFlag {
      isFrameOnly = 4,
      Group = 2,
      Public = 1,
      NoFlags = 0
   }
   /// <summary>
   /// Address takes the low 31 bits and AllowGrpRsp the sign bit. Because the enum is a signed int,
   /// a value with AllowGrpRsp set is negative, so mask it rather than compare its sign.
   /// </summary>
   [Flags]
   public enum DpiIsaValueMask {
      AllowGrpRsp = unchecked( ( int )2147483648 ),
      Address = 2147483647
   }
   [Flags]
   public enum DpiRxpDevFlag {
      Flag2 = 2,
      Flag1 = 1,
      NoFlags = 0
   }
   /// <summary>
   /// This enum is not marked Flags, yet its values are single bits that match
   /// MsgIServiceLevelFlag: Home 1, Roaming 2, Campus 4 and limited roaming 32768.
   /// </summary>
   public enum DpiServiceLevel {
      RoamingLimited = 32768,
      Campus = 4,
      Roaming = 2,
      Home = 1,
      NoFlags = 0
   }
   /// <summary>
   /// Splits a 16-bit SPID: the top two bits (0xC000) carry the type and the low 14 bits (0x3FFF)
   /// carry the number. For example, 0x8005 masks to Primary with number 5.
   /// </summary>
   [Flags]
   public enum DpiSpidMask {
      SpidType = 49152,
      Spid = 16383
   }
   /// <summary>
   /// The values are already shifted into the top two bits, so compare them with the value masked
   /// by SpidType, not with a right-shifted result.
   /// </summary>
   public enum DpiSpidType {
      Reserved = 16384,
      PseudoPrimary = 49152,
      Ancillary = 0,
      Primary = 32768
   }
   /// <summary>
   /// FSP codes sit in the 0x41B00000 range; for example, UnrecognizedPdu 1102053376 is 0x41B00000.
   /// </summary>
   public enum FspErrorCode {
      FileWrongSize = 1102053378,
      UnrecognizedPdu = 1102053376,
      Success = 0
   }
   /// <summary>
   /// Each bit is 1 shifted left by the matching ModuleType value. For example, Core (type 1) is 2,
   /// Monitor (type 15) is 32768 and WCTP (type 17) is 131072. All is -1, so every bit is set,
   /// including bits with no module.
   /// </summary>
   [Flags]
   public enum ModuleMask {
      Monitor = 32768,
      All = -1,
      None = 0,
      System = 1,
      WCTP = 131072,
      AlarmRelay = 65536,
      TAP = 16384,
      MDT = 8192,
      SDP = 4096,
      TNPP = 2048,
      SMTP = 1024,
      Gateway = 512,
      WebI = 256,
      netSC = 128,
      Encoder = 64,
      BillX = 32,
      Bsm = 16,
      RZone = 8,
      Enterprise = 4,
      Core = 2
   }
   /// <summary>
   /// These numbers are the shift counts for ModuleMask, so renumbering one breaks that
   /// correspondence.
   /// </summary>
   public enum ModuleType {
      Monitor = 15,
      System = 0,
      WCTP = 17,
      AlarmRelay = 16,
      TAP = 14,
      MDT = 13,
      SDP = 12,
      TNPP = 11,
      SMTP = 10,
      Gateway = 9,
      WebI = 8,
      netSC = 7,
      Encoder = 6,
      BillX = 5,
      Bsm = 4,
      RZone = 3,
      Enterprise = 2,
      Core = 1
   }
   [Flags]
   public enum MsgIAddressType {
      Unknown = 254,
      Phone = 6,
      Fax = 5,
      IM = 4,
      Pager = 2,
      Email = 1,
      Enterprise = 255,
      TAP = 10,
      TNPP = 9,
      MDT = 8,
      SDP = 7,
      WCTP = 3
   }
   /// <summary>
   /// The Disallow bits match DpiAliasSecurityFlags exactly, while Silent, BruteForce and Detailed
   /// use the low bits. One value can therefore carry both sets without overlap.
   /// </summary>
   [Flags]
   public enum MsgIAliasFlag {
      DisallowTNPP = unchecked( ( int )2147483648 ),
      DisallowTAP = 1073741824,
      DisallowSDP = 536870912,
      DisallowMDT = 268435456,
      DisallowPager = 134217728,
      DisallowEmail = 67108864,
      Silent = 1,
      Detailed = 4,
      BruteForce = 2,
      None = 0
   }
   [Flags]
   public enum MsgIEncodingType {
      Unknown = 7,
      FlexSuite = 6,
      Jpeg = 5,
      Gif = 4,
      VCard = 3,
      VCalendar = 2,
      Binary = 1,
      PlainTxt = 0
   }
   /// <summary>
   /// The bit layout differs from BdiFlags and from MsgIMsgFlag, so values from one cannot be cast
   /// straight into another.
   /// </summary>
   [Flags]
   public enum MsgIMessageFlags {
      AllowCannedRsps = 64,
      TruncAllowed = 32,
      RspAllowed = 16,
      AckRequired = 8,
      RetMsgDetail = 4,
      ReadReceipt = 2,
      AckReceipt = 1,
      None = 0
   }
   [Flags]
   public enum MsgIMsgFlag {
      EncryptMsg = 65536,
      FSEncodeMsg = 32768,
      Reserve9 = 16384,
      Reserve8 = 8192,
      Reserve7 = 4096,
      Reserve6 = 2048,
      Reserve5 = 1024,
      Reserve4 = 512,
      Reserve3 = 256,
      Reserve2 = 128,
      Reserve1 = 64,
      AckRequired = 32,
      AllowTrunc = 16,
      MultipleChoice = 8,
      NotifyDeliverRXP = 4,
      NotifyUponRead = 2,
      NotifyUponAck = 1,
      NoFlags = 0
   }
   public enum MsgIMsgType {
      Fwd_Secure = 7,
      Fwd_Binary = 6,
      Fwd_ShortData = 5,
      Fwd_Best = 4,
      Fwd_Alphanumeric = 3,
      Fwd_Numeric = 2,
      Fwd_ShortNumeric = 1,
      Fwd_Tone = 0
   }
   [Flags]
   public enum MsgIServiceLevelFlag {
      Roaming = 2,
      LimitedRoaming = 32768,
      Reserve12 = 16384,
      Reserve11 = 8192,
      Reserve10 = 4096,
      Reserve9 = 2048,
      Reserve8 = 1024,
      Reserve7 = 512,
      Reserve6 = 256,
      Reserve5 = 128,
      Reserve4 = 64,
      Reserve3 = 32,
      Reserve2 = 16,
      Reserve1 = 8,
      CampusNetwork = 4,
      HomeNetwork = 1,
      NoFlags = 0
   }
   /// <summary>
   /// SDI codes sit in the 0x41A00000 range; for example, FileLocked 1101004800 is 0x41A00000.
   /// </summary>
   public enum SdiErrorCode {
      UnsupportedTransport = 1101004830,
      UnsupportedRequest = 1101004829,
      OutOfBuffers = 1101004827,
      ConnectionLost = 1101004825,
      InvalidLogin = 1101004820,
      AccessDenied = 1101004819,
      UnexpectedResponse = 1101004813,
      UnexpectedEvent = 1101004812,
      UnexpectedRequest = 1101004811,
      UnrecognizedPdu = 1101004810,
      ComputerNotFound = 1101004805,
      FileLocked = 1101004800,
      Success = 0
   }
   public enum SdiStatisticType {
      TypeData = 5,
      TypeText = 4,
      TypeString = 3,
      TypeBool = 2,
      TypeInt = 1,
      TypeDouble = 0
   }
   /// <summary>
   /// SGF codes start at 0x41000000 (FileIoError). Each sub-area takes its own 0x100 block, such as
   /// 0x41000100 for environment lookups.
   /// </summary>
   public enum SgfErrorCode {
      ParseError = 1090520067,
      BadModuleBackupSize = 1090521093,
      ModuleLostDuringBackup = 1090521092,
      RestoreTimeout = 1090521091,
      BackupTimeout = 1090521090,
      BadUrl = 1090521089,
      BadParam = 1090520833,
      OutOfMemory = 1090520832,
      ModuleRunning = 1090520577,
      ModuleNotReady = 1090520576,
      DevKeyActiveProg = 1090520362,
      DepDevKeyFull = 1090520361,
      DepGroupDne = 1090520360,
      DepKeyDne = 1090520359,
      DependentGroupExists = 1090520329,
      PrimaryAliasExists = 1090520357,
      ZeroCanGroupIdNotAllowed = 1090520356,
      ZeroSvcPlanIdNotAllowed = 1090520355,
      ZeroRegionIdNotAllowed = 1090520354,
      InvalidRegionFound = 1090520353,
      DuplicateRegionFound = 1090520352,
      RelServicePlanDne = 1090520345,
      DepServicePlanExists = 1090520344,
      RelCanGroupDne = 1090520343,
      RelScanGroupDne = 1090520342,
      GroupHasAddr = 1090520341,
      DevHasAddr = 1090520340,
      RelGroupDne = 1090520339,
      ValueTooLong = 1090520338,
      DevNotSetToDelete = 1090520337,
      DevFRspNotComplete = 1090520336,
      DevRMsgsNotComplete = 1090520335,
      MemAllocFail = 1090520334,
      DevFMsgsNotComplete = 1090520333,
      DevNotInStandBy = 1090520332,
      DepAliasExists = 1090520331,
      RelDeviceDne = 1090520330,
      DepGroupExists = 1090520329,
      DepDeviceExists = 1090520328,
      RelHixDne = 1090520327,
      RelAccountDne = 1090520326,
      WrongAccount = 1090520325,
      IndexChange = 1090520324,
      RowExists = 1090520323,
      RowStale = 1090520322,
      TableFull = 1090520321,
      RowNotFound = 1090520320,
      OrphanValue = 1090520081,
      OrphanNode = 1090520080,
      IncompatibleType = 1090520079,
      BufNameInUse = 1090520078,
      InvalidBool = 1090520077,
      WrongValueType = 1090520076,
      ValueNotFound = 1090520075,
      UnknownCfgValueType = 1090520074,
      UnexpectedEof = 1090520073,
      WordTooLong = 1090520072,
      InvalidFormat = 1090520071,
      InvalidImage = 1090520070,
      DupRootNode = 1090520069,
      UnknownParseToken = 1090520068,
      DupHeaderField = 1090520066,
      InvalidHeaderField = 1090520065,
      InvalidHexChar = 1090520064,
      SysDevUnknownOpcode = 1090519812,
      SysDevAccessDenied = 1090519811,
      SysDevReject = 1090519810,
      SysDevNotPresent = 1090519809,
      SysDevFail = 1090519808,
      DevIoError = 1090519554,
      DevNotFound = 1090519553,
      DevNotAvailable = 1090519552,
      EnvVarNotFound = 1090519296,
      FileBusy = 1090519045,
      FileCorrupt = 1090519044,
      FileTooLarge = 1090519043,
      FileNotFound = 1090519042,
      FileExists = 1090519041,
      FileIoError = 1090519040,
      /// <summary>
      /// 1091567615 is 0x410FFFFF, the last value below the TriPP range that starts at 0x41100000.
      /// </summary>
      UnexpectedError = 1091567615,
      Success = 0
   }
   /// <summary>
   /// SQI codes sit in the 0x41900000 range. Their low offsets largely mirror SdiErrorCode:
   /// FileLocked is +0 and UnsupportedTransport is +0x1E in both.
   /// </summary>
   public enum SqiErrorCode {
      UnsupportedTransport = 1099956254,
      UnsupportedRequest = 1099956253,
      OutOfBuffers = 1099956251,
      ConnectionLost = 1099956249,
      InvalidLogin = 1099956244,
      AccessDenied = 1099956243,
      UnexpectedResponse = 1099956237,
      UnexpectedEvent = 1099956236,
      UnexpectedResult = 1099956235,
      UnrecognizedPdu = 1099956234,
      ComputerNotFound = 1099956229,
      FileLocked = 1099956224,
      Success = 0
   }
   public enum SqiMsgTallyType {
      RcAck = 28,
      RcZoneReg = 27,
      RcError = 26,
      RcTranCtrl = 25,
      RcSubzoneNotify = 24,
      RcLongAloha = 23,
      RcLongData = 22,
      RcMiscData = 21,
      RcCan = 20,
      RcMcr = 19,
      FcAbortTran = 18,
      FcMsgPendClr = 17,
      FcRelMsn = 16,
      FcAdvMsn = 15,
      FcTranStatQ = 14,
      FcHixQ = 13,
      FcMemStatQ = 12,
      FcSubzoneQ = 11,
      FcRegGrant = 10,
      FcChangeReg = 9,
      FcWru = 8,
      FcSpecial = 7,
      FcMsgBinary = 6,
      FcMsgAlpha = 5,
      FcMsgNumeric = 4,
      FcMsgShNumSpecFmt = 3,
      FcMsgShNumS = 2,
      FcMsgShData = 1,
      FcMsgTone = 0
   }
   /// <summary>
   /// Values rise with severity, so a numeric comparison orders alarms, with Clear at zero.
   /// </summary>
   public enum SsiAlarmLevel {
      Fatal = 5,
      Critical = 4,
      Major = 3,
      Minor = 2,
      Info = 1,
      Clear = 0
   }
   [Flags]
   public enum SsiDevConfigFlags {
      NoFlags = 0
   }
   /// <summary>
   /// SSI codes sit in the 0x41200000 range; for example, FileLocked 1092616192 is 0x41200000.
   /// </summary>
   public enum SsiErrorCode {
      BackupBusy = 1092616448,
      FallbackNotPossible = 1092616225,
      FallbackNotReady = 1092616224,
      TransactionBusy = 1092616223,
      UnsupportedTransport = 1092616222,
      UnsupportedRequest = 1092616221,
      ChallengeMismatch = 1092616220,
      OutOfBuffers = 1092616219,
      EnvironmentVariableNotFound = 1092616218,
      ConnectionLost = 1092616217,
      SlaveAuthenticationFailed = 1092616216,
      MasterAuthenticationFailed = 1092616215,
      NotMaster = 1092616214,
      NotSlave = 1092616213,
      InvalidLogin = 1092616212,
      AccessDenied = 1092616211,
      SysFileInvalid = 1092616210,
      InvalidName = 1092616209,
      FileIoError = 1092616208,
      FileNameSkew = 1092616207,
      FileMissing = 1092616206,
      UnexpectedResponse = 1092616205,
      UnexpectedEvent = 1092616204,
      UnexpectedRequest = 1092616203,
      UnrecognizedPdu = 1092616202,
      InterlockFail = 1092616201,
      ChassisDevNotFound = 1092616200,
      DatabaseNotFound = 1092616199,
      AlarmNotFound = 1092616198,
      ComputerNotFound = 1092616197,
      ModuleNotFound = 1092616196,
      FileTruncated = 1092616195,
      FileNotLocked = 1092616194,
      FileNotFound = 1092616193,
      FileLocked = 1092616192,
      Success = 0
   }
   public enum SsiFileAction {
      FileMon = 5,
      FileMod = 4,
      FileRel = 3,
      FileLok = 2,
      FileAdd = 1,
      FileDel = 0
   }
   public enum SsiModState {
      ModUnknown = 8,
      ModStopped = 7,
      ModStopping = 6,
      ModTimeout = 5,
      ModTardy = 4,
      ModRunning = 3,
      ModStarting = 2,
      ModRestarting = 1,
      ModFailed = 0
   }
   /// <summary>
   /// Levels rise from Invalid at 0 to System at 15, so a numeric comparison orders access levels.
   /// </summary>
   public enum SsiUserGroupLevel {
      UserGroup_System = 15,
      UserGroup_Service = 14,
      UserGroup_Application = 13,
      UserGroup_Root = 12,
      UserGroup_Engineer3 = 11,
      UserGroup_Engineer2 = 10,
      UserGroup_Engineer1 = 9,
      UserGroup_Technician3 = 8,
      UserGroup_Technician2 = 7,
      UserGroup_Technician1 = 6,
      UserGroup_CustServRep3 = 5,
      UserGroup_CustServRep2 = 4,
      UserGroup_CustServRep1 = 3,
      UserGroup_Agent = 2,
      UserGroup_Anonymous = 1,
      UserGroup_Invalid = 0
   }
   public enum TransportType {
      Ssl = 1,
      Tcp = 0
   }
   /// <summary>
   /// TriPP codes sit in the 0x41100000 range; for example, SeqViolation 1091567616 is 0x41100000.
   /// Congestion codes start at offset 0x600.
   /// </summary>
   public enum TriPPErrorCode {
      Timeout = 1091567622,
      ShuttingDown = 1091569161,
      UnknownPdu = 1091569160,
      OdaTruncated = 1091569159,
      NoConnection = 1091569158,
      ObjectNotFound = 1091569157,
      TransactionTypeBusy = 1091569156,
      UnexpectedReqPdu = 1091569155,
      UnexpectedRspPdu = 1091569154,
      OdaCorrupt = 1091569153,
      OdaMission = 1091569152,
      RemoteMemAllocationFail = 1091568897,
      LocalMemAllocationFail = 1091568896,
      Deadlock = 1091568641,
      InternalError = 1091568640,
      PortBusy = 1091568386,
      ProtocolNotFound = 1091568385,
      ProtocolBusy = 1091568384,
      AlreadyDisconnected = 1091568139,
      AlreadyConnected = 1091568138,
      BusyDisconnecting = 1091568137,
      BusyConnecting = 1091568136,
      ClientQuotaExceeded = 1091568135,
      NoLoginInfo = 1091568134,
      ProtocolNotAvailable = 1091568133,
      BadVersion = 1091568132,
      BadAccount = 1091568131,
      SessionEstablished = 1091568130,
      SessionBusy = 1091568129,
      SessionGone = 1091568128,
      ReconnectTimeout = 1091567885,
      ServerNotReady = 1091567884,
      TransactionLost = 1091567883,
      TransportMismatch = 1091567882,
      SessionMismatch = 1091567881,
      HandshakeViolation = 1091567880,
      ConnectionTimeout = 1091567879,
      HandshakeTimeout = 1091567878,
      ConnectRetryExceeded = 1091567877,
      UnknownTransport = 1091567876,
      OpenFail = 1091567875,
      PortNotFound = 1091567874,
      ServerProcessNotFound = 1091567873,
      ServerHostNotFound = 1091567872,
      BadPdu = 1091567629,
      ExpectedOda = 1091567628,
      UnexpectedOda = 1091567627,
      BadPduLength = 1091567626,
      UnexpectedPduID = 1091567625,
      BadPduId = 1091567624,
      Stopped = 1091567623,
      RemoteCongestion = 1091569409,
      LocalCongestion = 1091569408,
      UnexpectedEnvelope = 1091567620,
      ImproperEnvelope = 1091567619,
      ProtocolFailure = 1091567618,
      TransportFailure = 1091567617,
      SeqViolation = 1091567616,
      Success = 0
   }
}
