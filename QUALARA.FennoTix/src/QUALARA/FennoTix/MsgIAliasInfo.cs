namespace QUALARA.FennoTix
{
	using System;
	
	/// <summary>
	/// Wraps a native alias lookup block. Every member reads or writes through the pointer, so each
	/// checks the disposed flag first and throws ObjectDisposedException once it is set.
	/// </summary>
	public class MsgIAliasInfo
	{
		#region VARIABLES
		// Is this object disposed
		private bool m_Disposed = false;
		// Pointer to native alias data
		private unsafe CmiAliasData* m_AliasData;
		#endregion

		#region PROPERTIES
		/// <summary>
		/// The Alias Type Property
		/// </summary>
		public unsafe int AliasType
		{
			get
			{
				// Check for disposed object
				if (m_Disposed)
					throw new ObjectDisposedException(this.ToString());

				// The native type is narrowed on set, so a value written and read back only
				// round-trips when it fits in a byte.
				int ret = (int)Module1.GetAliasLookupAliasType(m_AliasData);
				return ret;
			}//get

			set
			{
				// Check for disposed object
				if (m_Disposed)
					throw new ObjectDisposedException(this.ToString());

				// Only the low eight bits survive this cast: setting 300 stores 44, and the getter
				// then returns 44.
				Module1.SetAliasLookupAliasType(m_AliasData, (byte)value);
			}//set
		}//Property AliasType

		/// <summary>
		/// The Address Property
		/// </summary>
		public unsafe Int64 Address
		{
			get
			{
				// Check for disposed object
				if (m_Disposed)
                    throw new ObjectDisposedException(this.ToString());

				Int64 ret = Module1.GetAliasLookupAddress(m_AliasData);
				return ret;
			}//get
		}//Property Address

		/// <summary>
		/// Property count of devices
		/// </summary>
		public unsafe Int64 MsgDeviceCount
		{
			get
			{
				// Check for disposed object
				if (m_Disposed)
                    throw new ObjectDisposedException(this.ToString());

				Int64 ret = Module1.GetAliasLookupMsgDevCount(m_AliasData);
				return ret;
			}//get
		}//Property MsgDeviceCount

		/// <summary>
		/// Property count of Alias records
		/// </summary>
		public unsafe Int64 AliasRecCount
		{
			get
			{
				// Check for disposed object
				if (m_Disposed)
                    throw new ObjectDisposedException(this.ToString());

				Int64 ret = Module1.GetAliasLookupAliasRecCount(m_AliasData);
				return ret;
			}//get
		}//Property AliasRecCount

		/// <summary>
		/// IndexerName makes this indexer appear as AliasRec to languages that call it by name
		/// instead of with brackets.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("AliasRec")]
		public unsafe MsgIAliasData this[int index]
		{
			get
			{
				// Check for disposed object
				if (m_Disposed)
                    throw new ObjectDisposedException(this.ToString());

				// The index is cast to UInt32 without a range check, so a negative index becomes a
				// large unsigned value. Callers should keep it between 0 and AliasRecCount minus
				// one.
				CmiAliasData.AliasData* recPtr = Module1.GetAliasLookupAliasRecAt(m_AliasData, (UInt32)index);
				// Each call builds a new MsgIAliasData from strings copied out of the native
				// record, so edits to the result do not reach the native data.
				MsgIAliasData ret = new MsgIAliasData(new string(recPtr->nickname), new string(recPtr->name), (Int64)recPtr->address, (MsgIAliasFlag)recPtr->flags);
				return ret;
			}//get
		}//Property At

		/// <summary>
		/// Property to store flags
		/// </summary>
		public unsafe MsgIAliasFlag Flags
		{
			get
			{
				// Check for disposed object
				if (m_Disposed)
                    throw new ObjectDisposedException(this.ToString());

				MsgIAliasFlag ret = (MsgIAliasFlag)Module1.GetAliasLookupFlags(m_AliasData);
				return ret;
			}//get
			set
			{
                // Check for disposed object
				if (m_Disposed)
                    throw new ObjectDisposedException(this.ToString());

				// The flag value is widened to UInt32 for the native setter, and the getter casts
				// it straight back with no check.
				Module1.SetAliasLookupFlags(m_AliasData, (UInt32)value);
			}//set
		}//Property Flags

		#endregion
	}//Class MsgIAliasInfo
}
