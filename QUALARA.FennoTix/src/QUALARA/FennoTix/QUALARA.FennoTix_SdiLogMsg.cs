/*
 * Wraps a CSdiLogMsg pointer and reads its file number and message text from it. Dispose deletes
 * the pointer through Module1.delete under a lock on this object and marks the wrapper disposed.
 * The getters call Dispose themselves when the pointer is null, so they throw
 * ObjectDisposedException instead of reading through null.
 */
using System;
using System.Threading;


namespace QUALARA.FennoTix
{
  public partial class SdiLogMsg : IDisposable
  {
    #region SdiLogMsg members
    #region Fields
    private bool m_Disposed;
    unsafe private CSdiLogMsg *m_LogMsg;
    #endregion

    #region Methods
    unsafe public void Dispose()
    {
      try
      {
        Monitor.Enter(this);

        // Only the first call deletes; clearing m_LogMsg keeps the freed pointer from being
        // deleted or read again.
        if ( !m_Disposed )
        {
          if ( m_LogMsg != null )
          {
            Module1.delete(m_LogMsg);
            m_LogMsg = null;
          }

          GC.SuppressFinalize( this );
          m_Disposed = true;
        }
      }
      finally
      {
        Monitor.Exit(this);
      }
    }

    protected void ReleaseLogMessage()
    {
      GC.SuppressFinalize(this);
      Dispose();
    }
    #endregion

    #region Properties
    public unsafe long FileNum
    {
      get
      {
        if ( m_LogMsg == null )
        {
          Dispose();
        }

        if ( m_Disposed )
        {
          throw new ObjectDisposedException(ToString());
        }

        long result = m_LogMsg->m_FileNum;;

        return result;
      }
    }

    public unsafe string Message
    {
      get
      {
        if ( m_LogMsg == null )
        {
          Dispose();
        }

        if ( m_Disposed )
        {
          throw new ObjectDisposedException(ToString());
        }

        // Copies the message bytes up to the first zero byte into a new managed string.
        string result = new string ( m_LogMsg->m_Message );

        return result;
      }
    }

    #endregion
    #endregion // SdiLogMsg members
  } // SdiLogMsg class
}
