/*
 * Static helpers for WinForms text boxes that edit several selected items at once.
 * handleMultValueText shows the shared value, or a gray "(multiple values)" placeholder when the
 * items differ. The TextChanged filters strip disallowed characters but leave that exact
 * placeholder untouched. Three of the filters also turn the text black and set Modified, except
 * when a removal emptied a box that was already modified.
 */
using QUALARA.FennoTix;
using QUALARA.DorterenToolBox;
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace QUALARA.DorterenToolBox
{
	public class TextBoxHandlers
	{
		public TextBoxHandlers()
		{
		}

		/// <summary>
		/// Items are compared by ToString, so 1 and "1" count as one value. One distinct value is
		/// shown as is, two or more give the placeholder and widen the box to at least 88 pixels,
		/// and an empty list leaves the box unchanged.
		/// </summary>
		public static void handleMultValueText(TextBox itemToSet, ArrayList selectedList)
		{
			ArrayList differentValues = new ArrayList(2);
			int i;

			for(i = 0; i < selectedList.Count; i++)
			{
				if(differentValues.Contains(selectedList[i].ToString()) == false)
					differentValues.Add(selectedList[i].ToString());
			}

			if(differentValues.Count > 1)
			{
				// Setting Text raises TextChanged, which is why each filter skips this exact
				// placeholder string.
				itemToSet.Text = "(multiple values)";
				if(itemToSet.Width < 88)
					itemToSet.Width = 88;
				itemToSet.ForeColor = Color.Gray;
			}
			else
			{
				if(differentValues.Count != 0)
				{
					itemToSet.Text = (string)differentValues[0];	
				}
			}
		}
		
		public static void noWhiteSpaceTextBox_TextChanged(Object sender, EventArgs e)
		{
			if(((TextBox)sender).Text.Equals("(multiple values)") == false)
			{
				bool markModified = true;

				// After each removal the index steps back, so the character that slid into
				// position i is checked too; e.g. "a  b" loses both spaces and becomes "ab".
				for(int i = 0; i < ((TextBox)sender).Text.Length; i++)
				{
					char test = ((TextBox)sender).Text[i];
					if(Char.IsWhiteSpace(test))
					{
						((TextBox)sender).Text = ((TextBox)sender).Text.Remove(i, 1);
						((TextBox)sender).SelectionStart = i;
						i--;
						// clearing the box should not trigger the keypress
						// setting the textbox's modified flag to true
						if(((TextBox)sender).Modified && (((TextBox)sender).Text.Length == 0))
							markModified = false;
					}
				}

				// Black undoes the gray color that handleMultValueText gives the placeholder.
				if(markModified)
				{
					((TextBox)sender).ForeColor = Color.Black;
					((TextBox)sender).Modified = true;
				}
			}
		}

		public static void onlyDigitsTextBox_TextChanged(Object sender, EventArgs e)
		{
			if(((TextBox)sender).Text.Equals("(multiple values)") == false)
			{
				bool markModified = true;

				for(int i = 0; i < ((TextBox)sender).Text.Length; i++)
				{
					char test = ((TextBox)sender).Text[i];
					// Char.IsDigit accepts any Unicode decimal digit, not only 0-9.
					if(Char.IsDigit(test) == false)
					{
						((TextBox)sender).Text = ((TextBox)sender).Text.Remove(i, 1);
						((TextBox)sender).SelectionStart = i;
						i--;
						// clearing the box should not trigger the keypress
						// setting the textbox's modified flag to true
						if(((TextBox)sender).Modified && (((TextBox)sender).Text.Length == 0))
							markModified = false;
					}
				}
				if(markModified)
				{
					((TextBox)sender).ForeColor = Color.Black;
					((TextBox)sender).Modified = true;
				}
			}
		}

		public static void onlyDigitsOrLettersTextBox_TextChanged(Object sender, EventArgs e)
		{
			if(((TextBox)sender).Text.Equals("(multiple values)") == false)
			{
				bool markModified = true;

				for(int i = 0; i < ((TextBox)sender).Text.Length; i++)
				{
					char test = ((TextBox)sender).Text[i];
					// Char.IsLetterOrDigit accepts any Unicode letter or digit, so "ab-1é" becomes
					// "ab1é".
					if((Char.IsLetterOrDigit(test) == false) || (test == '-') || (test == '_'))
					{
						((TextBox)sender).Text = ((TextBox)sender).Text.Remove(i, 1);
						((TextBox)sender).SelectionStart = i;
						i--;
						// clearing the box should not trigger the keypress
						// setting the textbox's modified flag to true
						if(((TextBox)sender).Modified && (((TextBox)sender).Text.Length == 0))
							markModified = false;
					}
				}
				if(markModified)
				{
					((TextBox)sender).ForeColor = Color.Black;
					((TextBox)sender).Modified = true;
				}
			}
		}

		/// <summary>
		/// Like the other filters, this one skips the placeholder text, but it never changes
		/// the color or the Modified flag.
		/// </summary>
		public static void onlyHexorDigitsTextBox_TextChanged(Object sender, EventArgs e)
		{
			if(((TextBox)sender).Text.Equals("(multiple values)"))
				return;
			for(int i = 0; i < ((TextBox)sender).Text.Length; i++)
			{
				char test = ((TextBox)sender).Text[i];
				// Uri.IsHexDigit accepts 0-9, a-f and A-F, so "0x1F" becomes "01F".
				if(Uri.IsHexDigit(test) == false)
				{
					((TextBox)sender).Text = ((TextBox)sender).Text.Remove(i, 1);
					((TextBox)sender).SelectionStart = i;
					i--;
				}
			}
		}
	}
}
