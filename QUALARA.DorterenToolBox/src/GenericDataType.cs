using System;
using System.Windows.Forms;

namespace QUALARA.DorterenToolBox
{
	public class GenericDataType
	{
		private String aName;
		private Int64 aValue;
		private bool aFlag; //set this to true if you want a number in front of the string to be displayed,
												//in the ToString(), false if you don't want that.
		public String aNameProp
		{
			get{return aName;}
			set{aName=value;}
		}
		public Int64 aValueProp
		{
			get{return aValue;}
			set{aValue=value;}
		}
		public bool aFlagProp
		{
			get{return aFlag;}
			set{aFlag=value;}
		}

		public GenericDataType(String theName, Int64 theValue, bool setTheFlag)
		{
			aName = theName;
			aValue = theValue;
			aFlag = setTheFlag;
		}

		/// <summary>
		/// Compares only the numeric value, never the name; this overloads Equals and does not
		/// override Object.Equals.
		/// </summary>
		public bool Equals(Int64 toCompare)
		{
			bool retVal=false;
			if (toCompare == aValue)
				retVal = true;
			return retVal;
		}

		public override String ToString()
		{
			string str="";
			// Example: value 7, name "Door" with the flag set gives "7 - Door".
			if (aFlag == true)
			{
				String temp = Convert.ToString(aValue);
				str = temp + " - "+aName;
			}
			else
				str = aName;
			return str;
		}
	}
}
