using System;
using System.Windows.Forms;
using QUALARA.FennoTix;

namespace QUALARA.DorterenToolBox
{
	/// <summary>
	/// Shows an exception caught by a toolbox caller to the user, after the caller's own text.
	/// </summary>
	public class ErrorTools
	{
		public static void doODE(ObjectDisposedException ode, String errorMessage, String caption)
		{
			MessageBox.Show(errorMessage + ode.Message, caption, MessageBoxButtons.OK, 
				MessageBoxIcon.Error);
		}

		public static void doGE(GeneralException ge, String errorMessage, String caption)
		{
			errorMessage += "\nError#:  " + string.Format("{0:x8}", ge.FailCode) + "\n" + ge.Message;
			MessageBox.Show(errorMessage, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
