/*
 * Steps through a CSdiLogMsgList. Each NextLogMsg call asks Module1.CSdiLogMsgList_NextLogMsg for
 * the next entry and wraps it in a new SdiLogMsg, returning null when that call gives null. Rewind
 * passes the list to Module1.CSdiLogMsgList_Rewind. Both methods call Dispose first when the list
 * pointer is null, then throw ObjectDisposedException once m_Disposed is set.
 */
using System;


namespace QUALARA.FennoTix
{
  public partial class SdiLogMsgList : IDisposable
  {
    #region SdiLogMsgList members
    #region Fields
    private bool m_Disposed;
    unsafe private CSdiLogMsgList *m_List;
    #endregion

    #region Methods
    unsafe public SdiLogMsg NextLogMsg()
    {
      if ( m_List == null )
      {
        Dispose();
      }

      if ( m_Disposed )
      {
        throw new ObjectDisposedException(ToString());
      }

      SdiLogMsg retVal;
      CSdiLogMsg *logMsg = Module1.CSdiLogMsgList_NextLogMsg(m_List);

      if ( logMsg != null )
      {
        retVal = new SdiLogMsg ( logMsg );
      }
      else
      {
        retVal = null;
      }

      return retVal;
    }

    unsafe public void Rewind()
    {
      if ( m_List == null )
      {
        Dispose();
      }

      if ( m_Disposed )
      {
        throw new ObjectDisposedException(ToString());
      }

      Module1.CSdiLogMsgList_Rewind(m_List);
    }

    protected void ReleaseLogMessageList()
    {
      GC.SuppressFinalize(this);
      Dispose();
    }
    #endregion
    #endregion // SdiLogMsgList members
  } // SdiLogMsgList class
}
