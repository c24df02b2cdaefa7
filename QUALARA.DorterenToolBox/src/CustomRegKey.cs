/*
 * Wraps one registry key under HKEY_CURRENT_USER, created or opened by the constructor and kept in
 * theKey. Each public method calls one RegistryKey member and catches listed exceptions by showing
 * a modal OK/Cancel dialog whose answer is ignored. It then continues with a null result or no
 * change. If the constructor fails, theKey stays null, so every later method throws
 * NullReferenceException, which none of these handlers catch. The key is never closed here.
 */
using System;
using System.IO;
using System.Security;
using System.Windows.Forms;
using Microsoft.Win32;

namespace QUALARA.DorterenToolBox
{
	public class CustomRegKey
	{
		private RegistryKey theKey=null;
		private String thePathToKey=null;
		private String errorMessage=null;

		/// <summary>
		/// CreateSubKey opens an existing path or creates the missing levels under
		/// HKEY_CURRENT_USER, returning a writable key.
		/// </summary>
		public CustomRegKey(String aPathToKey)
		{
			thePathToKey = aPathToKey;
			errorMessage = "";
			try
			{
				theKey=Registry.CurrentUser.CreateSubKey(thePathToKey);
			}
			catch(ArgumentNullException)
			{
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
        // No read-only reopen is tried after this error, so theKey remains null.
        errorMessage="A registry key can not be written to.  Perhaps it was opened as read only.";
        errorMessage+=thePathToKey;
        MessageBox.Show(errorMessage, "Custom Registry Key", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand);
      }
		}

		/// <summary>
		/// Returns the wrapped key, or null if construction failed. This class does not close it.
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
		/// A missing value gives null, because GetValue returns null for an absent name. The String
		/// cast needs the stored value to be a string.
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
		/// Writes theValue as a string under valName. A null valName targets the key's unnamed
		/// default value.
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
		/// Returns only direct child names, not deeper levels. Null signals a reported failure and
		/// must be checked before use.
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
		/// Deletes subKeyName and everything below it, relative to this key.
		/// </summary>
		public void deleteRegSubKeyTree(String subKeyName)
		{
			try
			{
				theKey.DeleteSubKeyTree(subKeyName);
			}
			catch(ArgumentNullException)
			{
				// This is thrown for a null subKeyName. The handler must sit before
				// ArgumentException, its base type, or the compiler rejects the order.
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
