/*
 * Holds a three-part dotted version number as integers and orders two such versions. The
 * comparison operators weigh major, then minor, then build, so the first part that differs
 * decides. The string constructor tolerates bad input by leaving unparsed parts at zero, while
 * SetVersionInfo reports failure through its return value.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Qualara
{
    public class UpgradeFileInfo
    {
        /// <summary>
        /// Each part starts at zero, and a part that fails to parse in the string constructor keeps
        /// that zero.
        /// </summary>
        public int MajorNum;
        public int MinorNum;
        public int BuildNum;

        // Comparison operators 
        public static bool operator <(UpgradeFileInfo operand, UpgradeFileInfo operand2)
        {
            // Lexicographic order: 1.2.9 < 1.3.0 is true because the minor parts decide before the
            // build is looked at. Equal versions give false, and a null operand throws because its
            // fields are read directly.
            if (operand.MajorNum < operand2.MajorNum)
            {
                return true;
            }
            else if (operand.MajorNum == operand2.MajorNum)
            {
                if (operand.MinorNum < operand2.MinorNum)
                {
                    return true;
                }
                else if (operand.MinorNum == operand2.MinorNum)
                {
                    if (operand.BuildNum < operand2.BuildNum)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public static bool operator >(UpgradeFileInfo operand, UpgradeFileInfo operand2)
        {
            // Mirror of operator <, so for 2.0.0 > 1.9.9 the major parts alone return true. Equal
            // versions also give false here.
            if (operand.MajorNum > operand2.MajorNum)
            {
                return true;
            }
            else if (operand.MajorNum == operand2.MajorNum)
            {
                if (operand.MinorNum > operand2.MinorNum)
                {
                    return true;
                }
                else if (operand.MinorNum == operand2.MinorNum)
                {
                    if (operand.BuildNum > operand2.BuildNum)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        // Default constructor.
        public UpgradeFileInfo()
        {
            MajorNum = 0;
            MinorNum = 0;
            BuildNum = 0;
        }

        // Contruct from a version number 
        public UpgradeFileInfo(string VersionStr)
        {
            // Split on '.' always yields at least one element, but a null VersionStr throws here.
            String[] strs = VersionStr.Split('.');

            if (strs.Length >= 3)
            {
                try
                {
                    // Each part is parsed in its own try, so "1.x.5" gives 1, 0, 5 rather than
                    // rejecting the whole string.
                    MajorNum = Convert.ToInt32(strs[0]);
                }
                catch (Exception)
                {
                }
                try
                {
                    MinorNum = Convert.ToInt32(strs[1]);
                }
                catch (Exception)
                {
                }
                try
                {
                    BuildNum = Convert.ToInt32(strs[2]);

                }
                catch (Exception)
                {
                }

            }

        }


        // Set from a version number
        public bool SetVersionInfo(string  VersionStr )
        {
            // Unlike the constructor, this stops at the first part that fails to parse and returns
            // false. Parts assigned before that keep their new value, so "4.x.1" applied to a
            // 1.2.3 object leaves 4.2.3.
            String[] strs = VersionStr.Split('.');

            if (strs.Length >= 3)
            {
                try
                {
                    MajorNum = Convert.ToInt32(strs[0]);
                }
                catch (Exception)
                {
                    return false;
                }

                try
                {
                    MinorNum = Convert.ToInt32(strs[1]);
                }
                catch (Exception)
                {
                    return false;
                }

                try
                {
                    BuildNum = Convert.ToInt32(strs[2]);
                }
                catch (Exception)
                {
                    return false;
                }
                return true;
            }
            // Fewer than three parts returns false and changes no field.
            return false;
        }

    }
}
