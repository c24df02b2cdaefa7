/*
 * Client variant with no events of its own. Connect and Disconnect forward to native calls on the
 * proxy and throw GeneralException on any nonzero status, and Dispose frees the proxy before the
 * base class frees the shared buffers.
 */
using System;
using System.Threading;

namespace QUALARA.FennoTix
{
    public partial class SqiClient : DorterenClient
    {
        /// <summary>
        /// The proxy is freed and cleared first, and base.Dispose runs in a finally block so the
        /// base clean-up still happens if freeing the proxy throws. m_Disposed is set last, after
        /// the base has run.
        /// </summary>
        public sealed override unsafe void Dispose()
        {
            try
            {
                Monitor.Enter(this);
                if (this.m_Disposed == false)
                {
                    try
                    {
                        if (this.m_Proxy != null)
                        {
                            sqic_FreeTriClient((SqiProxyHandle*)this.m_Proxy);
                            this.m_Proxy = null;
                        }
                        GC.SuppressFinalize(this);
                    }
                    finally
                    {
                        base.Dispose();
                        this.m_Disposed = true;
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
		/// <summary>
		/// A status of 0 means success; any other value is thrown unchanged inside a
		/// GeneralException.
		/// </summary>
		public unsafe void Connect()
		{
			if (this.m_Disposed)
			{
				throw new ObjectDisposedException(this.ToString());
			}
			System.Int64 status = sqic_Connect((SqiProxyHandle*)this.m_Proxy);
			if (status != 0L)
			{
				throw new GeneralException(status);
			}
		}
		public unsafe void Disconnect()
		{
			if (this.m_Disposed)
			{
				throw new ObjectDisposedException(this.ToString());
			}
			System.Int64 status = ssic_Disconnect((CTriClient*)this.m_Proxy);
			if (status != 0L)
			{
				throw new GeneralException(status);
			}
		}
    }
}
