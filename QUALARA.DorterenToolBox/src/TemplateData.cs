/*
 * Holds one device template as a serializable set of values, exposed through plain get and set
 * properties with no validation. The constructor sizes IsAddr and StatusStrings to 16 entries
 * each. All other fields start at their defaults, so strings and PrivateKey are null until
 * assigned.
 */
using System;

namespace QUALARA.DorterenToolBox
{
	/// <summary>
	/// Marks the class for the runtime's formatter-based serialization, which writes every field,
	/// private ones included.
	/// </summary>
	[Serializable()]
	public class TemplateData 
	{
		long Paddr;
		long Hix;
		long ScnGrpId;
		long ModelId;
		long AcctKey;
		long ServicePlan;
		long CmiAppID;
		long CanGroupId;
		long MaxIbLen;
		long CanMsgSif;
		long ShDataSif;
		long HomeNode;
		long[] IsAddr;
		/// <summary>
		/// Flags, Mode and RxpFlags start as the enum value 0 until set.
		/// </summary>
		FennoTix.DpiDevFlag Flags;
		FennoTix.DpiDevModeType Mode;
		string FirstName;
		string LastName;
		string SerialNum;
		string DisplayStr1;
		string DisplayStr2;
		string OtaPrgPw;
		string OtaRelPw;
		byte N;
		byte Priority;
		byte EbRl;
		bool Encrypted;
		byte[] PrivateKey;
		FennoTix.DpiRxpDevFlag RxpFlags;
		long RxpDeviceParam1;
		long RxpDeviceParam2;
		string[] StatusStrings;

		public TemplateData()
		{
			// Both arrays hold 16 entries, whose elements start as 0 and null.
			IsAddr = new long[16];
			StatusStrings = new string[16];
		}

		public long paddr
		{
			get
			{
				return Paddr;
			}

			set
			{
				Paddr = value;
			}
		}

		public long hix
		{
			get
			{
				return Hix;
			}

			set
			{
				Hix = value;
			}
		}

		public long scnGrpId
		{
			get
			{
				return ScnGrpId;
			}

			set
			{
				ScnGrpId = value;
			}
		}

		public long modelId
		{
			get
			{
				return ModelId;
			}

			set
			{
				ModelId = value;
			}
		}
 
		public long acctKey
		{
			get
			{
				return AcctKey;
			}

			set
			{
				AcctKey = value;
			}
		}

		public FennoTix.DpiDevFlag flags
		{
			get
			{
				return Flags;
			}

			set
			{
				Flags = value;
			}
		}
	
		public long servicePlan
		{
			get
			{
				return ServicePlan;
			}

			set
			{
				ServicePlan = value;
			}
		}

		public long cmiAppID
		{
			get
			{
				return CmiAppID;
			}

			set
			{
				CmiAppID = value;
			}
		}
	
		public long canGroupId
		{
			get
			{
				return CanGroupId;
			}

			set
			{
				CanGroupId = value;
			}
		}

		public long canMsgSif
		{
			get
			{
				return CanMsgSif;
			}

			set
			{
				CanMsgSif = value;
			}
		}

		public long shDataSif
		{
			get
			{
				return ShDataSif;
			}

			set
			{
				ShDataSif = value;
			}
		}

		public long maxIbLen
		{
			get
			{
				return MaxIbLen;
			}

			set
			{
				MaxIbLen = value;
			}
		}

		public long homeNode
		{
			get
			{
				return HomeNode;
			}

			set
			{
				HomeNode = value;
			}
		}
	
		/// <summary>
		/// The setter stores the caller's array reference as is, so a replacement need not have 16
		/// entries, and later changes made through that reference show here.
		/// </summary>
		public long[] isAddr
		{
			get
			{
				return IsAddr;
			}

			set
			{
				IsAddr = value;
			}
		}

		public string firstName
		{
			get
			{
				return FirstName;
			}

			set
			{
				FirstName = value;
			}
		}		
		
		public string lastName
		{
			get
			{
				return LastName;
			}

			set
			{
				LastName = value;
			}
		}
	
		public string serialNum
		{
			get
			{
				return SerialNum;
			}

			set
			{
				SerialNum = value;
			}
		}
	
		public string DisplayString1
		{
			get
			{
				return DisplayStr1;
			}

			set
			{
				DisplayStr1 = value;
			}
		}

		public string DisplayString2
		{
			get
			{
				return DisplayStr2;
			}

			set
			{
				DisplayStr2 = value;
			}
		}

		public string otaPrgPw
		{
			get
			{
				return OtaPrgPw;
			}

			set
			{
				OtaPrgPw = value;
			}
		}

		public string otaRelPw
		{
			get
			{
				return OtaRelPw;
			}

			set
			{
				OtaRelPw = value;
			}
		}

		public FennoTix.DpiDevModeType mode
		{
			get
			{
				return Mode;
			}

			set
			{
				Mode = value;
			}
		}
	
		public byte n
		{
			get
			{
				return N;
			}

			set
			{
				N = value;
			}
		}

		public byte priority
		{
			get
			{
				return Priority;
			}

			set
			{
				Priority = value;
			}
		}

		public byte ebrl
		{
			get
			{
				return EbRl;
			}

			set
			{
				EbRl = value;
			}
		}

		public bool UseEncryption
		{
			get
			{
				return Encrypted;
			}

			set
			{
				Encrypted = value;
			}
		}

		/// <summary>
		/// The key array is stored and returned by reference, not copied.
		/// </summary>
		public byte[] privateKey
		{
			get
			{
				return PrivateKey;
			}

			set
			{
				PrivateKey = value;
			}
		}

		public FennoTix.DpiRxpDevFlag Rxpflags
		{
			get
			{
				return RxpFlags;
			}

			set
			{
				RxpFlags = value;
			}
		}
    
		public long RxpDevParam1
		{
			get
			{
				return RxpDeviceParam1;
			}

			set
			{
				RxpDeviceParam1 = value;
			}
		}

		public long RxpDevParam2
		{
			get
			{
				return RxpDeviceParam2;
			}

			set
			{
				RxpDeviceParam2 = value;
			}
		}
 
		/// <summary>
		/// Like isAddr, the array is kept by reference, and a replacement may have any length.
		/// </summary>
		public string[] StatusString
		{
			get
			{
				return StatusStrings;
			}

			set
			{
				StatusStrings = value;
			}
		}
	}
}
