/*
 * Wraps one registry key under HKEY_LOCAL_MACHINE, created or opened once in the constructor and
 * kept in theKey. Each accessor forwards to the matching RegistryKey call and turns each caught
 * exception into a modal message box. After that it returns null or does nothing, so callers see
 * failure only as a null result or an unchanged key. When creation is refused for lack of write
 * access, the key is reopened read-only, so reads can still succeed while writes fail. The class
 * never closes the key.
 */
using System;
using System.IO;
using System.Security;
using System.Windows.Forms;
using Microsoft.Win32;

namespace QUALARA.DorterenToolBox
{
	public class CustomLocMachineRegKey
	{
		private RegistryKey theKey=null;
		private String thePathToKey=null;
		private String errorMessage=null;

		/// <summary>
		/// aPathToKey is relative to HKEY_LOCAL_MACHINE. CreateSubKey opens the path if it exists
		/// and otherwise creates every missing level, returning the key with write access.
		/// </summary>
		public CustomLocMachineRegKey(String aPathToKey)
		{
			thePathToKey = aPathToKey;
			errorMessage = "";
			try
			{
				// Without write access the key is opened read-only; on other failures theKey stays null
				// and every later call throws NullReferenceException, which no handler here catches.
				theKey=Registry.LocalMachine.CreateSubKey(thePathToKey);
			}
			catch(ArgumentNullException)
			{
				// This handler must stay ahead of the ArgumentException one, since
				// ArgumentNullException derives from ArgumentException and the compiler rejects a
				// general catch placed before a more specific one.
				errorMessage ="A subkey in the registry path is null.\n";
				errorMessage +=thePathToKey;
				MessageBox.Show(errorMessage, "Custom Registry Key", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand);
			}
			catch(SecurityException)
			{
				errorMessage="The user does not have the correct registry permissions.";
				MessageBox.Show(errorMessage, "Custom Registry Key", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand);
			}
			catch(ArgumentException)
			{
				errorMessage="The length of a subkey is longer than the maximum length allowed (255 characters).\n";
				errorMessage +=thePathToKey;
				MessageBox.Show(errorMessage, "Custom Registry Key", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand);
			}
			catch(IOException)
			{
				errorMessage="A registry key is closed (closed keys cannot be accessed).\n";
				errorMessage +=thePathToKey;
				MessageBox.Show(errorMessage, "Custom Registry Key", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand);
			}
			catch(UnauthorizedAccessException)
			{
				errorMessage="A registry key can not be written to.  Perhaps it was opened as read only.";
				errorMessage+=thePathToKey;
				MessageBox.Show(errorMessage, "Custom Registry Key", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand);
				// OpenSubKey without a writable flag opens the key read-only, so getRegValue and
				// getRegSubKeyNames can still work, while setRegValue reports
				// UnauthorizedAccessException through its own handler.
				theKey=Registry.LocalMachine.OpenSubKey(thePathToKey);
			}
		}

		/// <summary>
		/// Exposes the wrapped key itself, or null if construction failed. This class never
		/// disposes it.
		/// </summary>
		public RegistryKey RegistryKeyProp
		{
			get
			{
				return theKey;
			}
		}
		public String thePathToKeyProp
		{
			get
			{
				return thePathToKey;
			}
		}

		/// <summary>
		/// Returns the named value cast to String. A value that does not exist gives null, since
		/// GetValue returns null for an absent name, and a caught exception also leaves null after
		/// its dialog.
		/// </summary>
		public String getRegValue(String valName)
		{
			String retVal=null;
			try
			{
				retVal=(String)theKey.GetValue(valName);
			}
			catch(SecurityException)
			{
				errorMessage="The user does not have the correct registry permissions.";
				MessageBox.Show(errorMessage, "Custom Registry Key", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand);
			}
			catch(ArgumentException)
			{
				errorMessage="The length of a subkey is longer than the maximum length allowed (255 characters).\n";
				errorMessage +=thePathToKey;
				MessageBox.Show(errorMessage, "Custom Registry Key", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand);
			}
			catch(IOException)
			{
				errorMessage="A registry key is closed (closed keys cannot be accessed).\n";
				errorMessage +=thePathToKey;
				MessageBox.Show(errorMessage, "Custom Registry Key", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand);
			}
			return retVal;
		}

		/// <summary>
		/// Stores theValue as a string value under valName. A null theValue raises
		/// ArgumentNullException, which the first handler reports.
		/// </summary>
		public void setRegValue(String valName, String theValue)
		{
			try
			{
				theKey.SetValue(valName, theValue);
			}
			catch(ArgumentNullException)
			{
				errorMessage="A subkey in the registry is null.\n";
				errorMessage +=thePathToKey;
				MessageBox.Show(errorMessage, "Custom Registry Key", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand);
			}
			catch(SecurityException)
			{
				errorMessage="The user does not have the correct registry permissions.";
				MessageBox.Show(errorMessage, "Custom Registry Key", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand);
			}
			catch(ArgumentException)
			{
				errorMessage="The length of a subkey is longer than the maximum length allowed (255 characters).\n";
				errorMessage +=thePathToKey;
				MessageBox.Show(errorMessage, "Custom Registry Key", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand);
			}
			catch(IOException)
			{
				errorMessage="A registry key is closed (closed keys cannot be accessed).\n";
				errorMessage +=thePathToKey;
				MessageBox.Show(errorMessage, "Custom Registry Key", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand);
			}
			catch(UnauthorizedAccessException)
			{
				errorMessage="A registry key can not be written to.  Perhaps it was opened as read only.\n";
				errorMessage +=thePathToKey;
				MessageBox.Show(errorMessage, "Custom Registry Key", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Lists the names of this key's direct subkeys, or an empty array if there are none. Null
		/// means an error was reported, so callers must check for null before iterating.
		/// </summary>
		public String[] getRegSubKeyNames()
		{
			String[] retVal=null;
			try
			{
				retVal=theKey.GetSubKeyNames();
			}
			catch(SecurityException)
			{
				errorMessage="The user does not have the correct registry permissions.";
				MessageBox.Show(errorMessage, "Custom Registry Key", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand);
			}
			catch(IOException)
			{
				errorMessage="A registry key is closed (closed keys cannot be accessed).\n";
				errorMessage +=thePathToKey;
				MessageBox.Show(errorMessage, "Custom Registry Key", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand);
			}
			return retVal;
		}

		/// <summary>
		/// Removes subKeyName and every key beneath it, relative to this key. Naming a subkey that
		/// does not exist raises ArgumentException, which is reported as a dialog.
		/// </summary>
		public void deleteRegSubKeyTree(String subKeyName)
		{
			try
			{
				theKey.DeleteSubKeyTree(subKeyName);
			}
			catch(ArgumentNullException)
			{
				errorMessage="The subkey parameter is a null reference\n";
				errorMessage +=thePathToKey;
				MessageBox.Show(errorMessage, "Custom Registry Key", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand);
			}
			catch(ArgumentException)
			{
				errorMessage="Deletion of a root hive is attempted.\n";
				errorMessage +="The subkey parameter does not match a valid registry subkey.\n";
				errorMessage +=thePathToKey;
				MessageBox.Show(errorMessage, "Custom Registry Key", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand);
			}
			catch(SecurityException)
			{
				errorMessage="The user does not have the correct registry permissions/access.";
				errorMessage +=thePathToKey;
				MessageBox.Show(errorMessage, "Custom Registry Key", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand);
			}
		}

	}
}
