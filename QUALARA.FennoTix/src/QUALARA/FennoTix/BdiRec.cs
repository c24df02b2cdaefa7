namespace QUALARA.FennoTix
{
    using System;

    /// <summary>
    /// A view over one native BdiRecord that does not own it. With a null pointer, numeric getters
    /// return 0, Activity returns ActNull, Flags returns None and string getters return null.
    /// </summary>
    public class BdiRec
    {
        #region VARIABLES
		// Pointer to unmanaged memory to Native BdiRecord
		private unsafe BdiRecord* m_Record;
		#endregion

		#region PROPERTIES
		/// <summary>
		/// The record sequence number
		/// </summary>
		public unsafe Int64 SequenceNum
		{
			get
			{
				// Cast to Int64 value and return property
				Int64 ret = m_Record != null ? *(Int64*)m_Record : 0;
				return ret;
			}
		}

		/// <summary>
		/// The ESN
		/// </summary>
		public unsafe Int64 Esn
		{
			get
			{
				// Cast to Int64 value and return property
				Int64 ret = m_Record != null ? (UInt32)m_Record->esn : 0;
				return ret;
			}
		}


		/// <summary>
		/// The record module
		/// </summary>
		public unsafe Int16 Module
		{
			get
			{
				// Cast to Int16 value and return property
				Int16 ret = m_Record != null ? m_Record->module : (byte)0;
				return ret;
			}
		}

		/// <summary>
		/// The Message Sequence Number
		/// </summary>
		public unsafe Int16 Msn
		{
			get
			{
				// Cast to Int16 value and return property
				Int16 ret = m_Record != null ? m_Record->msn : (byte)0;
				return ret;
			}
		}

		/// <summary>
		/// The record count of bits
		/// </summary>
		public unsafe int MsgBitCnt
		{
			get
			{
				// Cast to int value and return property
				int ret = m_Record != null ? m_Record->bitCount : 0;
				return ret;
			}
		}


		/// <summary>
		/// The record Timestamp
		/// </summary>
		public unsafe Int64 Timestamp
		{
			get
			{
				// Cast to Int64 value and return property
				Int64 ret = m_Record != null ? (UInt32)m_Record->timestamp : 0;
				return ret;
			}
		} 

		/// <summary>
		/// The record PAddr
		/// </summary>
		public unsafe Int64 PAddr
		{
			get
			{
				// Cast to Int64 value and return property
				Int64 ret = m_Record != null ? (UInt32)m_Record->paddr : 0;
				return ret;
			}
		}

		/// <summary>
		/// The record GAddr
		/// </summary>
		public unsafe Int64 GAddr
		{
			get
			{
				// Cast to Int64 value and return property
				Int64 ret = m_Record != null ? (UInt32)m_Record->gaddr : 0;
				return ret;
			}
		}

		/// <summary>
		/// The record RegionID
		/// </summary>
		public unsafe Int64 RegionID
		{
			get
			{
				// Cast to Int64 value and return property
				Int64 ret = m_Record != null ? (UInt32)m_Record->regionID : 0;
				return ret;
			}
		}

		/// <summary>
		/// The record ServicePlanID
		/// </summary>
		public unsafe Int64 ServicePlanID
		{
			get
			{
				// Cast to Int64 value and return property
				Int64 ret = m_Record != null ? (UInt32)m_Record->servicePlanID : 0;
				return ret;
			}
		}

		/// <summary>
		/// The record activity
		/// </summary>
		public unsafe BdiActivityType Activity
		{
			get
			{
				// m_Record cast and return property
				const BdiActivityType ret = BdiActivityType.ActNull;
				if (m_Record != null)
                    return (BdiActivityType)(int)m_Record->activity;
				return ret;
			}
		}

		/// <summary>
		/// The record flags
		/// </summary>
		public unsafe BdiFlags Flags
		{
			get
			{
				// m_Record cast and return property
				const BdiFlags ret = BdiFlags.None;
				if (m_Record != null)
					return (BdiFlags)(UInt16)m_Record->flags;
				return ret;
			}
		}

		/// <summary>
		/// The record code
		/// </summary>
		public unsafe int Code
		{
			get
			{
				// Cast to value and return property
				int ret = m_Record != null ? m_Record->code : 0;
				return ret;
			}
		}

		/// <summary>
		/// The record DstLen
		/// </summary>
		public unsafe int DstLen
		{
			get
			{
				// Cast to value and return property
				int ret = m_Record != null ? m_Record->dstLen : 0;
				return ret;
			}
		}

		/// <summary>
		/// The record SrcLen
		/// </summary>
		public unsafe int SrcLen
		{
			get
			{
				// Cast to value and return property
				int ret = m_Record != null ? m_Record->srcLen : 0;
				return ret;
			}
		}

		/// <summary>
		/// The record MsgLen
		/// </summary>
		public unsafe int MsgLen
		{
			get
			{
				// Cast to value and return property
				int ret = m_Record != null ? m_Record->msgLen : 0;
				return ret;
			}
		}

		/// <summary>
		/// The record SubLen
		/// </summary>
		public unsafe int SubLen
		{
			get
			{
				// Cast to value and return property
				int ret = m_Record != null ? m_Record->subLen : 0;
				return ret;
			}
		}

		/// <summary>
		/// The record EventLen
		/// </summary>
		public unsafe int EventLen
		{
			get
			{
				// Cast to value and return property
				int ret = m_Record != null ? m_Record->eventLen : 0;
				return ret;
			}
		}

		/// <summary>
		/// The record McrCnt
		/// </summary>
		public unsafe int McrCnt
		{
			get
			{
				// Cast to value and return property
				int ret = m_Record != null ? m_Record->mcrCnt : 0;
				return ret;
			}
		}

		/// <summary>
		/// The record 
		/// </summary>
		public unsafe string MsgStr
		{
			get
			{
				// Get Pointer to record data
				string outStr = null;

				string ret = null;

				if (m_Record == null)
                    return ret;

				BdiRecord* recPtr = m_Record;
				sbyte* msgPtr = recPtr->msgLen == 0 ? null : (sbyte*)(recPtr->buffer + recPtr->dstLen + recPtr->srcLen);
				// The string constructor reads up to a terminating zero, and Substring then cuts
				// to msgLen. If fewer than msgLen characters come before that zero, Substring
				// throws ArgumentOutOfRangeException.
				outStr = new string(msgPtr);
				outStr = outStr.Substring(0, m_Record->msgLen);
				ret = outStr;
				return ret;
			}
		}

		/// <summary>
		/// The record 
		/// </summary>
		public unsafe string DstStr
		{
			get
			{
				// Get Pointer to record data
				string outStr = null;
				string ret = null;

				if (m_Record == null)
                    return ret;

				BdiRecord* recPtr = m_Record;
				// The destination text starts at offset 0 of the buffer and is cut to dstLen
				// characters.
				sbyte* dstPtr = recPtr->dstLen == 0 ? null : (sbyte*)recPtr->buffer;
				outStr = new string(dstPtr);
				outStr = outStr.Substring(0, m_Record->dstLen);
				ret = outStr;
				return ret;
			}
		}

		/// <summary>
		/// The record 
		/// </summary>
		public unsafe string SrcStr
		{
			get
			{
				// Get Pointer to record data
				string outStr = null;
				string ret = null;

				if (m_Record == null)
					return ret;

				BdiRecord* recPtr = m_Record;
				// The source text follows the destination, so it starts at offset dstLen.
				sbyte* srcPtr = recPtr->srcLen == 0 ? null : (sbyte*)(recPtr->buffer + recPtr->dstLen);
				outStr = new string(srcPtr);
				outStr = outStr.Substring(0, m_Record->srcLen);
				ret = outStr;
				return ret;
			}
		}

		/// <summary>
		/// The record 
		/// </summary>
		public unsafe string SubStr
		{
			get
			{
				// Get Pointer to record data
				string outStr = null;
				string ret = null;

				if (m_Record == null)
                    return ret;

				// The native function locates this text. Its length is cut to subLen, with the
				// same Substring rule as MsgStr.
				outStr = new string(Module1.GetFourthText(m_Record));
				outStr = outStr.Substring(0, m_Record->subLen);
				ret = outStr;
				return ret;
			}
		}

		/// <summary>
		/// The record 
		/// </summary>
		public unsafe string EventStr
		{
			get
			{
				// Get Pointer to record data
				string outStr = null;
				string ret = null;

				if (m_Record == null)
                    return ret;

				// The native function locates this text. Its length is cut to eventLen, with the
				// same Substring rule as MsgStr.
				outStr = new string(Module1.GetFifthText(m_Record));
				outStr = outStr.Substring(0, m_Record->eventLen);
				ret = outStr;
				return ret;
			}
		}		

		/// <summary>
		/// The record 
		/// </summary>
		public unsafe String McrStr(int index)
		{
			// Get Pointer to record data
			string outStr = null;
			String ret = null;

			if (m_Record == null)
                return ret;

			unsafe
			{
				outStr = new string(Module1.GetRecordEntryAt(m_Record, index));
			}

			int i = outStr.Length;
			// Caps the entry at 32 characters: a 40-character entry returns its first 32, and
			// shorter entries are returned whole.
			if (i >= 32)
                outStr = outStr.Substring(0, 32);

			ret = outStr;
			return ret;
		}
		#endregion

		#region CONSTRUCTORS
		/// <summary>
		/// Stores the pointer as given. The record must stay valid for as long as this object is
		/// read, since nothing here copies or frees it.
		/// </summary>
		internal unsafe BdiRec(BdiRecord* m_Record)
        {
            this.m_Record = m_Record;
        }//Constructor BdiRec
        #endregion
    }//Class BdiRec
}
