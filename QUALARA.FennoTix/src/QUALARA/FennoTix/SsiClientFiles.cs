using System;

namespace QUALARA.FennoTix
{
	public partial class SsiClient
	{
		/// <summary>
		/// Fetches a configuration file from the system, locking it for this client when lockFile
		/// is set.
		/// </summary>
		/// <exception cref="System.ObjectDisposedException">
		/// Thrown when a disposed client's method is invoked
		/// </exception>
		/// <exception cref="QUALARA.FennoTix.ParsingException">
		/// Thrown when the file's text can't be parsed
		/// </exception>
		/// <exception cref="QUALARA.FennoTix.GeneralException">
		/// Thrown when the file can't be fetched (for example SsiErrorCode.FileNotFound)
		/// </exception>
		public unsafe CfgFile GetFile(string FileName, bool lockFile)
		{
			if (m_Disposed)
			{
				throw new System.ObjectDisposedException(ToString());
			}
			CfgFile file = new CfgFile(FileName);
			long result = Module1.ssic_GetFile((CSsiClient*) m_Proxy, file, lockFile);
			if (result != 0)
			{
				file.Dispose();
				throw new GeneralException(result);
			}
			return file;
		}

		/// <summary>
		/// Stores a configuration file on the system (a new name adds the file), releasing this
		/// client's lock on it when unlockFile is set.
		/// </summary>
		/// <exception cref="System.ObjectDisposedException">
		/// Thrown when a disposed client's method is invoked
		/// </exception>
		/// <exception cref="QUALARA.FennoTix.GeneralException">
		/// Thrown when the file can't be stored (for example SsiErrorCode.FileNotLocked)
		/// </exception>
		public unsafe void PutFile(CfgFile file, bool unlockFile)
		{
			if (m_Disposed)
			{
				throw new System.ObjectDisposedException(ToString());
			}
			long result = Module1.ssic_PutFile((CSsiClient*) m_Proxy, file, unlockFile);
			if (result != 0)
			{
				throw new GeneralException(result);
			}
		}
	}
}
