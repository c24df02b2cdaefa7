/*
 * Holds one configuration file fetched through an SsiClient, together with its root node. Callers
 * run setNewFile, then setNewRoot before reading theRootProp, and then updateFile to write changes
 * back. minWriteGroup and updateFile both need setNewFile to have succeeded first. CleanMe
 * disposes the file, the root and the client, after which the object cannot fetch again.
 */
using System;
using System.Windows.Forms;
using QUALARA.FennoTix;

namespace QUALARA.DorterenToolBox
{
	public class FileTools
	{
		#region Constants
		private const String ACCTFILENAME = "accounts";
		private const String MODSTATENAME = "runstate";
		private const String RXPFILENAME = "Rxp";
		private const String ENTERPRISE = "Enterprise";
		#endregion

		#region Member Variables
		private CfgFile theFile;
		private CfgNode theRoot;
		private SsiClient aClient;
		#endregion

		#region Constructors
		public FileTools(SsiClient theClient)
		{
			theFile = null;
			theRoot = null;
			aClient = theClient;
		}
		#endregion

		#region Public Properties
		public CfgNode theRootProp
		{
			get{return theRoot;}
		}
		#endregion

		public long minWriteGroup
		{
			get{return theFile.MinWriteGroup;}
		}

		#region Public Functions

		/// <exception cref="ObjectDisposedException">Thrown if the client is disposed.</exception>
		/// <exception cref="ParsingException">Thrown if the file can't be parsed.</exception>
		public void setNewFile(String aFileName, bool lockFile)
		{
			try
			{
				theFile=aClient.GetFile(aFileName,lockFile);
			}
			catch(ObjectDisposedException ode)
			{
				throw ode;
			}
			catch(ParsingException pe)
			{
				throw pe;
			}
			catch(GeneralException ge)
			{
				// Only this fail code leads to creation. A file is built with fixed header fields,
				// stored through PutFile with true, then fetched again with the caller's lock
				// choice, and the local copy is disposed.
				if (ge.FailCode == 1092616193)
				{
					// The name is lower-cased only on this path, so both the created file and the
					// refetch use that form.
					aFileName = aFileName.ToLower();
					CfgFile createNewFile = new CfgFile(aFileName);
				
					createNewFile.DataVersion = 1;
					createNewFile.License = 1;
					createNewFile.MinReadGroup = 6;
					createNewFile.MinWriteGroup = 12;
					createNewFile.Version = 1;
					aClient.PutFile(createNewFile, true);
					theFile = aClient.GetFile(aFileName, lockFile);
					createNewFile.Dispose();
				}
				else
				{
					throw ge;
				}
			}
		}

		public void setNewRoot()
		{
			String errorMessage;

			if (theFile == null)
			{
				errorMessage = "No file has been specified.  The root can not be set.";
				MessageBox.Show(errorMessage, "File Tool Error", MessageBoxButtons.OK,
								MessageBoxIcon.Asterisk) ;
			}
			else
				theRoot = theFile.Root;
		}

		/// <exception cref="ObjectDisposedException">Thrown if the client is disposed.</exception>
		/// <exception cref="GeneralException">Thrown if the file can't be found.</exception>
		public void updateFile(bool toUnlock)
		{
			try
			{
				aClient.PutFile(theFile,toUnlock);
				// The version is raised only after PutFile returns, so a failed write leaves
				// DataVersion unchanged and the next put sends the incremented number.
				theFile.DataVersion += 1;
			}
			catch(ObjectDisposedException ode)
			{
				throw ode;
			}
			catch (GeneralException ge)
			{
				throw ge;
			}
		}
		#endregion

		#region Clean Method
		/// <summary>
		/// Each field is set to null after disposal, so a second call does nothing.
		/// </summary>
		public void CleanMe()
		{
			if (theFile != null)
			{
				theFile.Dispose();
				theFile = null;
			}
			if (theRoot != null)
			{
				theRoot.Dispose();
				theRoot = null;
			}
			if (aClient != null)
			{
				aClient.Dispose();
				aClient = null;
			}
		}
		#endregion
	}
}
