namespace QUALARA.FennoTix
{
	using System;

	/// <summary>
	/// A read-only pair of address type and address text. It has no disposal and no checks, and
	/// Address may be null.
	/// </summary>
	public class MsgIAddress
	{
		#region VARIABLES
		private MsgIAddressType m_AddressType;
		// The Address
		private String m_Address;
		#endregion

		#region PROPERTIES
        /// <summary>
        /// The Mobile Id Address Type
        /// </summary>
		public MsgIAddressType AddressType
		{
			get { return m_AddressType; }
		}

		/// <summary>
		/// The Address
		/// </summary>
		public String Address
		{
			get { return m_Address; }
		}
		#endregion
	}//Class MsgIAddress
}
