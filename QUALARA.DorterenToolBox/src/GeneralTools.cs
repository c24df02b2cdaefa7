/*
 * Static WinForms helpers. They show a delete confirmation, fill text boxes from DpiClient group
 * and device lookups, and set combo and check-box state for one or many selected objects. They
 * also parse hex strings and trim trailing spaces. GroupTextBoxTag is what setGrpTextBox stores in
 * TextBox.Tag, so later code can recover the group row and the allowed flag.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using QUALARA.FennoTix;

namespace QUALARA.DorterenToolBox
{
	public class GeneralTools
	{
		public GeneralTools()
		{
		}
		#region Member Functions
		/// <summary>
		/// A count above 1 gives the plural: ("device", 3) asks "...delete these 3 devices.", while
		/// 0 or 1 gives "this device.". The method returns true only for Yes.
		/// </summary>
		public static bool AreYouSureMsgBox(string DeleteObj, int count)
		{
			String message = "Are you sure you want to delete ";
			if (count > 1)
			{
				message = message + "these " + count + " " + DeleteObj + "s.";
			}
			else
			{
				message = message + "this " + DeleteObj + ".";
			}
			if (System.Windows.Forms.DialogResult.Yes
				== MessageBox.Show(message, "Delete " + DeleteObj,
				MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
			{
				return true; 
			}
			return false;
		}

		/// <summary>
		/// Returns false only when the group row has flag bit 32 set, which this code labels RSP
		/// GROUP. Any exception, such as a failed lookup, returns true.
		/// </summary>
		public static bool setGrpTextBox(TextBox isBox, DpiClient theClient, long theAddr, bool AllowedRsp)
		{
			try
			{
				GroupTextBoxTag	 TxtTag=new GroupTextBoxTag();
				DpiGroupCltn theGroup;
				DpiGroupVal GrpVal;

				theGroup=theClient.GetGroup(theAddr);
				GrpVal=theGroup.Row(0);
				TxtTag.GrpVal=GrpVal;
				TxtTag.AllowedGrpRsp=AllowedRsp;
				isBox.Tag=TxtTag;
				if(((int)GrpVal.Flags & 32)!= 0)
				{
					isBox.Text = GrpVal.Name+" (RSP GROUP)";
					return false;
				}
				isBox.Text=GrpVal.Name;
				return true;
			}
			catch(Exception)
			{
				return true;
			}
		}

		public static String GetDeviceFullName(DpiClient theClient, long theAddr)
		{
			try
			{
				DpiDeviceCltn theDevice;
				DpiDeviceVal devVal;

				theDevice=theClient.GetDevice(theAddr);
				devVal=theDevice.Row(0);
				return devVal.LastName + ", " + devVal.FirstName;
			}
			catch(Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Overload resolution picks GenericDataType.Equals(Int64), so items match by numeric
		/// value. Every item must be a GenericDataType or the cast throws, and no match leaves the
		/// selection as it was.
		/// </summary>
		public static void setComboBox(ComboBox theComboBox, Int64 toCompare)
		{
			for(int count=0; count<theComboBox.Items.Count; count++)
			{
				if(((GenericDataType)theComboBox.Items[count]).Equals(toCompare))
				{
					theComboBox.SelectedIndex=count;
					return;
				}
			}
		}

		/// <summary>
		/// Distinct values are counted by their ToString text. With two or more, the combo switches
		/// to DropDown so the placeholder text shows, and it is widened to at least 88. An empty or
		/// uniform list returns false and leaves the combo untouched.
		/// </summary>
		public static bool handleMultValueCombo(ComboBox itemToSet, ArrayList selectedList)
		{
			bool retVal=false;
			ArrayList ValueCheckList = new ArrayList(2);
			for (int count = 0; count < selectedList.Count; count++)
			{
				if (!(ValueCheckList.Contains(selectedList[count].ToString())))
					ValueCheckList.Add(selectedList[count].ToString());
			}
			// if more than one unique value was found, show that there are multiple values
			if (ValueCheckList.Count > 1)
			{
				itemToSet.DropDownStyle = ComboBoxStyle.DropDown;
				itemToSet.Text = "(multiple values)";
				if (itemToSet.Width < 88)
					itemToSet.Width = 88;
				retVal = true;
			}
			return retVal;
		}

		/// <summary>
		/// Expects the box to start Unchecked. With flags [A,B] and A to compare, index 0 checks
		/// the box, then B while checked makes it Indeterminate. With [B,A], B leaves it unchecked,
		/// then A at index 1 gives Indeterminate. All A ends Checked, and no A ends Unchecked.
		/// </summary>
		public static void handleMultValueCheckBoxes(CheckBox checkBoxToSet, ArrayList theFlags, Object flagToCompare)
		{
			for (int count = 0; count < theFlags.Count; count++)
			{
				/* since the "checked" property is set, the indeterminate value will be set to
					* false.  therefore, if "indeterminate" has already been determined to be true, 
					* then we don't have to worry about the rest of the options.	*/
				if(checkBoxToSet.CheckState != CheckState.Indeterminate)
				{
					// determine if the flag is turned on for this device
					if(theFlags[count].Equals(flagToCompare))
					{
						// see if the box is checked to its default state (if so, it's the first
						// object in the array)
						if(checkBoxToSet.CheckState == CheckState.Unchecked)
						{
							if(count==0)
								checkBoxToSet.Checked = true;
							else
								checkBoxToSet.CheckState = CheckState.Indeterminate;
						}
					}
					else
					{
						if(checkBoxToSet.Checked == true)
							checkBoxToSet.CheckState = CheckState.Indeterminate;
					}
				}
			}
			return;
		}

		/// <summary>
		/// Reads two hex digits per byte, so "0A1F" gives {0x0A, 0x1F}. A pair that fails to parse
		/// is skipped, leaving that byte zero.
		/// </summary>
		public static byte[] toArrBytes(String toConvert)
		{
			byte[] retArray = new byte[toConvert.Length/2];
			int aHexCount=0;
			int bytesCount=0;
			while(aHexCount<toConvert.Length)
			{
				try
				{
					String tens = Convert.ToString(toConvert[aHexCount]);
					String ones = Convert.ToString(toConvert[aHexCount + 1]);
					retArray[bytesCount]=Convert.ToByte(tens+ones, 16);
				}
				catch(Exception)
				{}
				aHexCount+=2;
				bytesCount+=1;
			}
			return retArray;
		}

		/// <summary>
		/// Removes trailing spaces only, not tabs or leading spaces, so "ab  " gives "ab".
		/// </summary>
		public static String StripWhiteSpace(String original)
		{
			if(original!=null)
			{
				int len = original.Length-1;
				while (len > 0  &&  original[len] == ' ')
				{
					len--;
				}
				return original.Substring(0, len+1);
			}
			else
				return null;
		}
		#endregion

		public class GroupTextBoxTag
		{
			public DpiGroupVal GrpVal;
			public bool AllowedGrpRsp;
		}

	}
}
