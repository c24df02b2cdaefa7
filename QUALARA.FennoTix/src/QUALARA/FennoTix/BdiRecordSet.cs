namespace QUALARA.FennoTix
{
    using System;

	public partial class BdiRecordSet : IDisposable
	{
		#region VARIABLES
		// Is this object disposed
		private Boolean m_Disposed = false;
		// Pointer to unmanaged memory to Native CBdiRecordSet
		private unsafe CBdiRecordSet* m_BdiSet;
		#endregion

		#region PROPERTIES
		/// <summary>
		/// The Overflow flag
		/// </summary>
		public unsafe bool Overflow
		{
			get
			{
				// Check for disposed object
				if (m_Disposed)
					throw new ObjectDisposedException(this.ToString());

				// Cast to bool value and return property
				bool ret = m_BdiSet->overflow != 0 ? true : false;
				return ret;
			}
			set
			{
				// Check for disposed object
				if (m_Disposed)
					throw new ObjectDisposedException(this.ToString());

				// Set the property;
				m_BdiSet->overflow = (byte)(value ? 1 : 0);
			}
		}

		/// <summary>
		/// Get a count of records that can be read
		/// </summary>
		public unsafe Int64 RemainingCount
		{
			get
			{
				// Check for disposed object
				if (m_Disposed)
					throw new ObjectDisposedException(this.ToString());

				// We probably have less than 2G records to read
				// Cast to Int64 value and return property
				Int64 ret = (UInt32)m_BdiSet->remaining;
				return ret;
			}
		}
		#endregion

		#region METHODS
		/// <summary>
		/// Get a count of records
		/// </summary>
		public unsafe Int64 Count()
		{
			// Check for disposed object
			if (m_Disposed)
				throw new ObjectDisposedException(this.ToString());

			// Read the record count and return
			Int64 ret = m_BdiSet->count;
			return ret;
		}//Method Count
		#endregion
	}//Class BdiRecordSet
}
