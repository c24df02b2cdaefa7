using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace QUALARA.FennoTix
{
	/// <summary>
	/// Implementation class for CDpiClient
	/// </summary>
	
	public partial class DpiClient : DorterenClient
	{

		#region Public methods

		/// <summary>
		/// Releases resources allocated by the client object. A client's 
		/// lifetime is controlled (and can be terminated) via the Dispose 
		/// method - if an application does not explicitly call Dispose, then 
		/// garbage collection handles its lifetime. 
		/// 
		/// Then, once a client object is disposed, its methods should no 
		/// longer be invoked (and will throw an ObjectDisposedException). 
		/// Even though the client call is disposed, a terminated client's 
		/// event handlers can still be invoked. To guarantee no further 
		/// calls, detach the client's event handlers before disposing the 
		/// client.
		/// </summary>
		public sealed override unsafe void Dispose()
		{
			// Dispose locks on the client object itself, the same lock the synchronized event
			// accessors take, so disposing and attaching or removing handlers never overlap.
			System.Object objTemp;
			Monitor.Enter((objTemp = this));
			try
			{
				// A second call to Dispose returns here without touching the native side, so
				// calling Dispose more than once is harmless.
				if (m_Disposed)
					return ;
				try
				{
					// The null check and the reset to null below keep the native dispose call from
					// running twice for the same proxy.
					if (m_Proxy != null)
					{
						Module1.CDpiClient_Dispose((NativeDpiProxy*) m_Proxy);
						m_Proxy = null;
					}
					// Once the native object is released here, a finalizer has nothing left to do,
					// so finalization is suppressed.
					System.GC.SuppressFinalize(this);
				}
				finally
				{
					// This runs in a finally so the base class is released and the object is
					// marked disposed even if the native dispose call throws.
					base.Dispose();
					m_Disposed = true;
				}
			}
			finally
			{
				Monitor.Exit(objTemp);
			}
		}
		/// <summary>
		/// Connects to Uplink I. Before connecting, the DPI Client is in an 
		/// unintitialized state; after its initialized, you can begin TX and RX 
		/// operations. The Dispose method is used to free resources associated 
		/// with an initialized client (and clear it back to being uninitialized).
		/// </summary>
		/// <exception cref="System.ObjectDisposedException">
		/// Thrown when a disposed client's method is invoked
		/// </exception>
		/// <exception cref="QUALARA.FennoTix.GeneralException">
		/// Thrown when a failure occurs while connecting
		/// </exception>
		public unsafe void  Connect()
		{
			// Each public method checks the flag first, so after Dispose every call throws
			// ObjectDisposedException instead of passing a null proxy to native code.
			if (m_Disposed)
			{
				throw new System.ObjectDisposedException(ToString());
			}
			// A zero result means success, and any other value is raised as a GeneralException
			// that carries that value.
			long result = Module1.CDpiClient_Connect((NativeDpiProxy*) m_Proxy);
			if (result != 0)
				throw new GeneralException(result);
		}
		/// <summary>
		/// Disconnects from Uplink I.
		/// </summary>
		/// <exception cref="System.ObjectDisposedException">
		/// Thrown when a disposed client's method is invoked
		/// </exception>
		/// <exception cref="QUALARA.FennoTix.GeneralException">
		/// Thrown when a failure occurs while disconnecting
		/// </exception>
		public unsafe void  Disconnect()
		{
			if (m_Disposed)
			{
				throw new System.ObjectDisposedException(ToString());
			}
			// Zero means success, and any other result is raised as a GeneralException.
			long result = Module1.CTriClient_Disconnect((CTriClient*) m_Proxy);
			if (result != 0)
				throw new GeneralException(result);
		}
		/// <summary>
		/// Returns the number of DPI accounts.
		/// </summary>
		/// <returns>
		/// The number of DPI Accounts
		/// </returns>
		/// <exception cref="System.ObjectDisposedException">
		/// Thrown when a disposed client's method is invoked
		/// </exception>
		public unsafe long GetNumAccounts()
		{
			if (m_Disposed)
			{
				throw new System.ObjectDisposedException(ToString());
			}
			long result;
			// The native count is an unsigned 32-bit value, so widening it to long always gives a
			// value from 0 to 4294967295 and is never negative.
			uint returnVal = Module1.CDpiClient_GetNumAccounts((CDpiClient*) m_Proxy);
			result = returnVal;
			return result;
		}
		/// <summary>
		/// Returns the number of devices for a specified account.
		/// </summary>
		/// <returns>
		/// The number of devices
		/// </returns>
		/// <exception cref="System.ObjectDisposedException">
		/// Thrown when a disposed client's method is invoked
		/// </exception>
		public unsafe long GetNumDevices()
		{
			if (m_Disposed)
			{
				throw new System.ObjectDisposedException(ToString());
			}
			long result;
			// The count is widened from unsigned 32 bits in the same way, so it is never negative.
			uint returnVal = Module1.CDpiClient_GetNumDevices((CDpiClient*) m_Proxy);
			result = returnVal;
			return result;
		}
		
		/// <summary>
		/// Resets the internal device read cursor back to the first available device.
		/// </summary>
		/// <exception cref="System.ObjectDisposedException">
		/// Thrown when a disposed client's method is invoked
		/// </exception>
		/// <exception cref="QUALARA.FennoTix.GeneralException">
		/// Thrown when a failure occurs while resetting the device cursor
		/// </exception>
		public unsafe void  ResetDeviceCursor()
		{
			if (m_Disposed)
			{
				throw new System.ObjectDisposedException(ToString());
			}
			// A nonzero native result is widened to long and thrown as a GeneralException.
			uint result = Module1.CDpiClient_ResetDeviceCursor((CDpiClient*) m_Proxy);
			if (result != 0)
			{
				throw new GeneralException((long) result);
			}
		}
		/// <summary>
		/// Resets the internal device read cursor back to the first available device for the specified account ID.
		/// </summary>
		/// <param name="AccountId">account ID</param>
		/// <exception cref="System.ObjectDisposedException">
		/// Thrown when a disposed client's method is invoked
		/// </exception>
		/// <exception cref="QUALARA.FennoTix.GeneralException">
		/// Thrown when a failure occurs while resetting the device cursor for a specific account ID
		/// </exception>
		public unsafe void  ResetDeviceForAcctCursor(long AccountId)
		{
			if (m_Disposed)
			{
				throw new System.ObjectDisposedException(ToString());
			}
			// The account ID is cut down to 32 bits before the native call, and in an unchecked
			// context only the low bits are kept. For example, 4294967297 reaches the native side
			// as 1, and -1 reaches it as 4294967295.
			uint result = Module1.CDpiClient_ResetDeviceForAcctCursor((CDpiClient*) m_Proxy, (System.UInt32) AccountId);
			if (result != 0)
			{
				throw new GeneralException((long) result);
			}
		}

		/// <summary>
		/// Deletes existing DPI alias and allows it to be retrieved via QUALARA.h2m
		/// file or reused.
		/// </summary>
		/// <param name="AliasId">Alias ID to be deleted</param>
		/// <exception cref="System.ObjectDisposedException">
		/// Thrown when a disposed client's method is invoked
		/// </exception>
		/// <exception cref="QUALARA.FennoTix.GeneralException">
		/// Thrown when a failure occurs while deleting the alias
		/// </exception>
		public void  DelAlias(System.String AliasId)
		{
			if (m_Disposed)
			{
				throw new System.ObjectDisposedException(ToString());
			}
			unsafe
			{
				System.UInt32 result = 0;
				// The pointer starts as null so the finally block can always free it, even if
				// marshaling throws before the pointer is assigned.
				sbyte* AliasIdStrPtr = null;
		
				try
				{
					// The alias is copied into unmanaged memory as a null-terminated ANSI string,
					// so characters the ANSI code page cannot represent are changed during the
					// copy. A null alias gives a zero pointer.
					AliasIdStrPtr = (sbyte*) (Marshal.StringToHGlobalAnsi(AliasId)).ToPointer();
					result = Module1.CDpiClient_DelAlias((CDpiClient*) m_Proxy, AliasIdStrPtr);
					if (result != 0)
						throw new GeneralException((long) result);
				}
				finally 
				{
					IntPtr AliasIdStrPtrIntPtr = new IntPtr(AliasIdStrPtr);
					// The buffer is freed on every path, including a native failure and the
					// exception thrown for it. Freeing a zero pointer does nothing.
					Marshal.FreeHGlobal(AliasIdStrPtrIntPtr);
				}
			}
		}
		/// <summary>
		/// Returns the number of groups for the account the client is tied to.
		/// </summary>
		/// <returns>
		/// The number of groups
		/// </returns>
		/// <exception cref="System.ObjectDisposedException">
		/// Thrown when a disposed client's method is invoked
		/// </exception>
		public unsafe long GetNumGroups()
		{
			if (m_Disposed)
			{
				throw new System.ObjectDisposedException(ToString());
			}
			long result;
			// The group count is widened from unsigned 32 bits, so the range is 0 to 4294967295.
			uint returnVal = Module1.CDpiClient_GetNumGroups((CDpiClient*) m_Proxy);
			result = returnVal;
			return result;
		}
		#endregion

		#region Internal methods
		#endregion

		#region Private methods
		#endregion

		#region Data members

		#region Public members

		#endregion

		#region Internal members
		#endregion

		#region Private members
		#endregion

		#endregion
	}
}
