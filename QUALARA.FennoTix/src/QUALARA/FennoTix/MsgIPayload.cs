namespace QUALARA.FennoTix
{
	using System;

	/// <summary>
	/// Owns a native decode output block, released in Dispose. The counts and Format read that
	/// block and do not check the disposed flag.
	/// </summary>
	public class MsgIPayload : IDisposable
	{
		#region VARIABLES
		/// <summary>
		/// See if we have counted To address yet
		/// </summary>
		private Boolean m_GotToCount = false;

		/// <summary>
		/// Store the count of To addresses
		/// </summary>
		private Int64 m_ToAddressCount = 0;

		/// <summary>
		/// See if we have counted From address yet
		/// </summary>
		private Boolean m_GotFromCount = false;

		/// <summary>
		/// Store the count of From addresses
		/// </summary>
		private Int64 m_FromAddressCount = 0;

		private string m_Text = null;

		// Pointer to the managed block of unmanaged memory block allocated in FlxDecodeLongMsg
		private unsafe byte* m_Outbuf;
		// Is this object disposed
		private Boolean m_Disposed = false;
		#endregion

		#region METHODS
		public unsafe void Dispose()
		{
			try
            {
                System.Threading.Monitor.Enter(this);

                // Guarding on the disposed flag makes a second Dispose do nothing, so the block is
                // never released twice.
                if (!m_Disposed)
                {
					if (m_Outbuf != null)
					{
						// Call the component function free the DecodeLongMsg memory block
						Module1.ReleaseBlock((void*)m_Outbuf);
						// Nulling the pointer after release keeps a stray later call from passing
						// a freed block back to the native release function.
						m_Outbuf = null;
					}

                    GC.SuppressFinalize(this);
                    m_Disposed = true;
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
		}//Method Dispose
		#endregion

		#region PROPERTIES
		/// <summary>
		/// The number of To addresses
		/// </summary>
		public Int64 ToAddressCount
		{
			get
			{
				Int64 addyCount = GetToAddyCount();
				return addyCount;
			}
		}

		/// <summary>
		/// The number of From addresses
		/// </summary>
		public Int64 FromAddressCount
		{
			get
			{
				Int64 addyCount = GetFromAddyCount();
				return addyCount;
			}
		}

		/// <summary>
		/// The Mobile Id Payload Format
		/// </summary>
		public unsafe MsgIEncodingType Format
		{
			get
			{
				_FlxSuiteDecodedMsg_* payload = (_FlxSuiteDecodedMsg_*)m_Outbuf;

				// We must test that enum existed in original definition, else cast can throw exception
				MsgIEncodingType eType = MsgIEncodingType.Unknown;
				// Converting an undefined native value would give an enum with no named member, so
				// values with no matching name map to Unknown.
				if (Enum.IsDefined(typeof(MsgIEncodingType), (MsgIEncodingType)(payload->encodingType)))
				{
					// Cast the Int32 integer value from the C++ enum
					eType = (MsgIEncodingType)(payload->encodingType);
				}

				return eType;
			}
		}
		#endregion

		#region PRIVATE METHODS
		/// <summary>
		/// Walks the To list once and caches the count. The flag is set before the walk, so a walk
		/// interrupted by an exception returns a partial count on later calls.
		/// </summary>
		private unsafe Int64 GetToAddyCount()
		{
			if (!m_GotToCount)
			{
				// Get the payload
				_FlxSuiteDecodedMsg_* payload = (_FlxSuiteDecodedMsg_*)m_Outbuf;
				m_GotToCount = true;

				// Get the first to 
				_AddressType_* nextAddy = payload->pToHead;

				// Loop through looking for last record
				while (nextAddy != null)
				{
					// Get next record address
					nextAddy = nextAddy->pNext;
					m_ToAddressCount++;
				}
			}

			return m_ToAddressCount;
		}//Method GetToAddyCount

		private unsafe Int64 GetFromAddyCount()
		{
			if (!m_GotFromCount)
			{
				_FlxSuiteDecodedMsg_* payload = (_FlxSuiteDecodedMsg_*)m_Outbuf;
				m_GotFromCount = true;

				_AddressType_* nextAddy = payload->pFromHead;

				// Loop through looking for last record
				while (nextAddy != null)
				{
					// Get next record address
					nextAddy = nextAddy->pNext;
					m_FromAddressCount++;
				}
			}
			return m_FromAddressCount;
		}//Method GetFromAddyCount
		#endregion
	}//Class MsgIPayload
}
