/*
 * Steps through a CSgfStringList, turning each string pointer from
 * Module1.CSgfStringList_NextString into a new managed string. Rewind passes the list to
 * Module1.CSgfStringList_Rewind. Both methods call Dispose first when the list pointer is null,
 * then throw ObjectDisposedException once m_Disposed is set.
 */
using System;


namespace QUALARA.FennoTix
{
  public partial class SgStringList : IDisposable
  {
    #region SgStringList members
    #region Fields
    private bool m_Disposed;
    unsafe private CSgfStringList *m_List;
    #endregion

    #region Methods
    unsafe public String NextString()
    {
      if ( m_List == null )
      {
        Dispose();
      }

      if ( m_Disposed )
      {
        throw new ObjectDisposedException(ToString());
      }

      String retVal;

      sbyte *str = Module1.CSgfStringList_NextString(m_List);

      // A null pointer is returned as null, not as an empty string.
      if ( str != null )
      {
        retVal = new string ( str );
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

      Module1.CSgfStringList_Rewind(m_List);
    }

    protected void ReleaseStringList()
    {
      GC.SuppressFinalize(this);
      Dispose();
    }
    #endregion
    #endregion // SgStringList members
  } // SgStringList class
}
