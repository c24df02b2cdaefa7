/*
 * Packs a version into one 32-bit value and turns it back into text. SetValue places major, minor,
 * build, release type and two flags at fixed bit positions. The string constructor parses text
 * such as "2.1.15 beta" into those parts, and GetText unpacks the same positions. A version made
 * with no argument, or from text that fails to parse, stays invalid and prints as "?".
 */
using System;
using System.Text;

namespace Qualara
{
    public class cliVersion
    {
        /// <summary>
        /// Release sits in three bits, so values up to 7 fit; FullRelease uses 7, and 4 to 6 have
        /// no name.
        /// </summary>
        public enum ReleaseType
        {
            Engineering = 0,
            Alpha       = 1,
            Beta        = 2,
            RC          = 3,
            FullRelease = 7
        }

        private bool     m_Valid;
        private uint     m_Value;

        /// <summary>
        /// Major goes in bits 28 to 31, minor from bit 20, build from bit 5, release in bits 2 to
        /// 4; bit 1 is set when not Debug and bit 0 when not ICD. Inputs are not masked, so GetText
        /// reads them back only when major is below 16, minor below 256 and build below 16384. For
        /// 1.2.3 FullRelease without Debug or ICD: 0x10000000 | 0x00200000 | 0x60 | 0x1C | 0x3 =
        /// 0x1020007F.
        /// </summary>
        private void SetValue(uint RevMajor, uint RevMinor, uint BuildNum, ReleaseType Release, bool Debug, bool ICD)
        {
            m_Valid = true;
            m_Value = RevMajor << 28;
            m_Value |= RevMinor << 20;
            m_Value |= BuildNum << 5;
            m_Value |= ((uint)Release) << 2;
            if (!Debug)
                m_Value |= 2;
            if (!ICD)
                m_Value |= 1;
        }

        public cliVersion()
        {
            m_Valid = false;
            m_Value = 0;
        }

        public cliVersion(uint Value)
        {
            m_Valid = true;
            m_Value = Value;
        }

        public cliVersion(uint RevMajor, uint RevMinor, uint BuildNum, ReleaseType Release, bool Debug, bool ICD)
        {
            SetValue(RevMajor, RevMinor, BuildNum, Release, Debug, ICD);
        }

        public cliVersion(string Text)
        {
            uint Major, Minor, Build;
            ReleaseType Release = ReleaseType.FullRelease;
            bool        Debug   = false;
            bool        ICD     = false;
            m_Valid = false;

            // Both dots must exist with at least one character before each, and the parts before
            // them must parse as unsigned integers; otherwise the constructor returns with m_Valid
            // false.
            int pmajor = Text.IndexOf('.', 0);
            if (pmajor <= 0)
                return;
            if (!uint.TryParse(Text.Substring(0, pmajor), out Major))
                return;
            int pminor = Text.IndexOf('.', pmajor + 1);
            if (pminor <= (pmajor + 1))
                return;
            if (!uint.TryParse(Text.Substring(pmajor + 1, pminor - pmajor - 1), out Minor))
                return;
            // Finds where the run of digits after the second dot ends; that run is the build
            // number and anything after it is a suffix.
            int nondigit = pminor + 1;
            while (nondigit != Text.Length)
            {
                if (Text[nondigit] < '0' || Text[nondigit] > '9')
                    break;
                nondigit++;
            }
            if (nondigit == Text.Length)
            {
                // If nothing follows the second dot, TryParse fails and Build is 0.
                uint.TryParse(Text.Substring(pminor + 1), out Build);
            }
            else
            {
                uint.TryParse(Text.Substring(pminor + 1, nondigit - pminor - 1), out Build);
                Text = Text.ToLower();
                Release = ReleaseType.FullRelease;
                // Release words are searched in this order, so text holding both "beta" and "rc"
                // counts as Beta, and text with none of them stays FullRelease. The search starts
                // at the first non-digit, so any hit has an index above 0. For example, "2.1.15
                // beta debug" gives 2.1.15, Beta and Debug.
                if (Text.IndexOf("alpha", nondigit) > 0)
                    Release = ReleaseType.Alpha;
                else if (Text.IndexOf("beta", nondigit) > 0)
                    Release = ReleaseType.Beta;
                else if (Text.IndexOf("eng", nondigit) > 0)
                    Release = ReleaseType.Engineering;
                else if (Text.IndexOf("rc", nondigit) > 0)
                    Release = ReleaseType.RC;
                if (Text.IndexOf("icd", nondigit) > 0)
                    ICD = true;
                if (Text.IndexOf("deb", nondigit) > 0)
                    Debug = true;
            }

            SetValue(Major, Minor, Build, Release, Debug, ICD);
        }

        public bool Valid
        {
            get {return m_Valid;}
        }

        public uint Value
        {
            get {return m_Value;}
            set {m_Value = value; m_Valid = true;}
        }

        public string GetText()
        {
            StringBuilder String = new StringBuilder(20);

            if (!m_Valid)
                return "?";

            String.Append(m_Value >> 28);
            String.Append('.');
            String.Append((m_Value >> 20) & 0xFF);
            String.Append('.');
            String.Append((m_Value >> 5) & 0x3FFF);

            // FullRelease and the unnamed values 4 to 6 add no suffix.
            switch ((ReleaseType)((m_Value >> 2) & 7))
            {
                case ReleaseType.Alpha:       String.Append(" ALPHA"); break;
                case ReleaseType.Beta :       String.Append(" BETA");  break;
                case ReleaseType.Engineering: String.Append(" ENG");   break;
                case ReleaseType.RC:          String.Append(" RC");    break;
            }

            // The flag bits are stored inverted, so a clear bit means Debug or ICD.
            if ((m_Value & 2) == 0)
                String.Append(" DEB");

            if ((m_Value & 1) == 0)
                String.Append(" ICD");

            return String.ToString();
        }
    }
}
