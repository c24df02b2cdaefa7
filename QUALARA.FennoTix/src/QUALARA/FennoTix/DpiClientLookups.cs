using System;

namespace QUALARA.FennoTix
{
	public partial class DpiClient
	{
		/// <summary>
		/// Returns the group with this IS address, of the account the client is tied to, as a
		/// collection of one row.
		/// </summary>
		/// <exception cref="QUALARA.FennoTix.GeneralException">
		/// Thrown when the group can't be read (for example TriPPErrorCode.ObjectNotFound)
		/// </exception>
		public unsafe DpiGroupCltn GetGroup(long ISAddr)
		{
			if (m_Disposed)
			{
				throw new System.ObjectDisposedException(ToString());
			}
			GroupCollection* cltn = null;
			long result = Module1.CDpiClient_GetGroup((CDpiClient*) m_Proxy, (System.UInt32) ISAddr, &cltn);
			if (result != 0)
			{
				throw new GeneralException(result);
			}
			return new DpiGroupCltn(cltn);
		}

		/// <summary>
		/// Returns the device with this address as a collection of one row.
		/// </summary>
		/// <exception cref="QUALARA.FennoTix.GeneralException">
		/// Thrown when the device can't be read (for example TriPPErrorCode.ObjectNotFound)
		/// </exception>
		public unsafe DpiDeviceCltn GetDevice(long DeviceId)
		{
			if (m_Disposed)
			{
				throw new System.ObjectDisposedException(ToString());
			}
			DeviceCollection* cltn = null;
			long result = Module1.CDpiClient_GetDevice((CDpiClient*) m_Proxy, (System.UInt32) DeviceId, &cltn);
			if (result != 0)
			{
				throw new GeneralException(result);
			}
			return new DpiDeviceCltn(cltn);
		}
	}

	// A collection owns its native block; a row wrapper points into it (rows from +24).
	public partial class DpiGroupCltn
	{
		internal unsafe DpiGroupCltn(GroupCollection* cltn)
		{
			m_CltnP = cltn;
		}

		public unsafe DpiGroupVal Row(int index)
		{
			if (m_Disposed)
				throw new ObjectDisposedException(ToString());
			if (index < 0 || index >= CurRowCnt)
				throw new ArgumentOutOfRangeException("index");
			return new DpiGroupVal((DpiGroup*)((byte*)m_CltnP + sizeof(CollectionHeader)) + index, m_CltnP);
		}
	}

	public partial class DpiGroupVal
	{
		internal unsafe DpiGroupVal(DpiGroup* row, GroupCollection* cltn)
		{
			m_GroupP = row;
			m_CltnP = cltn;
		}
	}

	public partial class DpiDeviceCltn
	{
		internal unsafe DpiDeviceCltn(DeviceCollection* cltn)
		{
			m_CltnP = cltn;
		}

		public unsafe DpiDeviceVal Row(int index)
		{
			if (m_Disposed)
				throw new ObjectDisposedException(ToString());
			if (index < 0 || index >= CurRowCnt)
				throw new ArgumentOutOfRangeException("index");
			return new DpiDeviceVal((DpiDevice*)((byte*)m_CltnP + sizeof(CollectionHeader)) + index, m_CltnP);
		}
	}

	public partial class DpiDeviceVal
	{
		internal unsafe DpiDeviceVal(DpiDevice* row, DeviceCollection* cltn)
		{
			m_DeviceP = row;
			m_CltnP = cltn;
		}
	}
}
