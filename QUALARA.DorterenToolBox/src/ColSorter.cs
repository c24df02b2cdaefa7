/*
 * Implements IComparer to order ListViewItem rows by the text of one column. Compare checks that
 * both arguments are ListViewItems, alarmColCompare compares the chosen column case-insensitively,
 * and Compare negates that result for descending order. The column and the direction are set
 * through colToSortProp and sortTypeProp before a sort runs.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace QUALARA.DorterenToolBox
{
	// default column to be sorted is 4
	// default type of sort is none
	public class ColSorter : System.Collections.IComparer
	{
		private int colToSort;
		private System.Windows.Forms.SortOrder sortType;
		private String errorMessage;
		public ListView alarmListView;
		public ColSorter()
		{
			colToSort			= 4;
			sortType			= System.Windows.Forms.SortOrder.None;
			errorMessage	="";
		}

		public int colToSortProp
		{
			get
			{
				return colToSort;
			}
			set
			{
				colToSort=value;
			}
		}

		public System.Windows.Forms.SortOrder sortTypeProp
		{
			get
			{
				return sortType;
			}
			set
			{
				sortType=value;
			}
		}

		public int Compare(Object x, Object y)
		{
			int returnVal=-1;
			if((x is ListViewItem) && (y is ListViewItem))
			{
				ListViewItem lvwX; 
				ListViewItem lvwY;

				// cast the objects to be compared to ListViewItem objects
				lvwX = (ListViewItem)x;
				lvwY = (ListViewItem)y;
			
				// Negating reverses the ascending result: if column text "a" against "b" compares
				// negative, descending returns a positive value and "b" goes first.
				if (sortType == System.Windows.Forms.SortOrder.Ascending)
					returnVal = alarmColCompare(lvwX, lvwY);

				else if (sortType == System.Windows.Forms.SortOrder.Descending)
					returnVal = -(alarmColCompare(lvwX, lvwY));
				
			}
			else
			{
				// This dialog appears when either argument is not a ListViewItem, and Compare then
				// returns -1.
				errorMessage = "The items can not be sorted because the column contains ";
				errorMessage += "objects of different types.";
				MessageBox.Show(errorMessage, "Column Sorter Error", MessageBoxButtons.OKCancel,
											MessageBoxIcon.Asterisk);
			}
			return returnVal;
		}

		private int alarmColCompare(ListViewItem lvwX, ListViewItem lvwY)
		{
			int returnVal= -1;
			// Case 0 reads the item's own Text. Cases 1 to 5 read SubItems at that index, which
			// throws ArgumentOutOfRangeException if a row has fewer subitems.
			switch(colToSort)
			{
				case 0: // Date, Time - regular listview text column
					returnVal = String.Compare( lvwX.Text, lvwY.Text, true);
					break;
				case 1: // Source Device
					returnVal = String.Compare(lvwX.SubItems[1].Text , 
							lvwY.SubItems[1].Text, true);
					break;
				case 2: // Panel
					returnVal = String.Compare(lvwX.SubItems[2].Text, 
							lvwY.SubItems[2].Text, true);
					break;
				case 3: // State
					returnVal = String.Compare(lvwX.SubItems[3].Text, 
							lvwY.SubItems[3].Text, true);
					break;
				case 4: // Alarm Message
					returnVal = String.Compare(lvwX.SubItems[4].Text, 
						lvwY.SubItems[4].Text, true);
					break;
				case 5: // Property
					returnVal = String.Compare(lvwX.SubItems[5].Text, 
						lvwY.SubItems[5].Text, true);
					break;
				case 6: // Limit (this column doesn't exist anymore)
					// Returning 0 treats every pair as equal for this column.
					returnVal = 0;
					break;
				// An index outside 0 to 6 shows a dialog on every comparison and yields -1.
				default:
					errorMessage = "This column can not be sorted.";
					MessageBox.Show(errorMessage, "Column Sorter Error", MessageBoxButtons.OKCancel,
													MessageBoxIcon.Asterisk);
					break;
			}
			return returnVal;
		}
	}
}
