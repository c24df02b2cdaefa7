/*
 * Converts a count of seconds since the Unix epoch, given as a number or as a string in a chosen
 * base, into a local-time timestamp, and marks zero or unparsable input as not valid. The string
 * overload parses the text and then defers to the numeric overload. Instances are built only
 * through the private constructors.
 */
using System;

namespace Qualara {
    public class Timestamp {
        private DateTime m_Value;
        private bool m_Valid;

        public DateTime Value { 
            get { return m_Value;}
        }

        /// <summary>
        /// An invalid instance leaves Value at the DateTime default, DateTime.MinValue.
        /// </summary>
        private Timestamp() {
            m_Valid = false;
        }

        private Timestamp(DateTime Value, bool Valid) {
            this.m_Value = Value;
            this.m_Valid = Valid;
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="Timestamp"/> is valid.
        /// </summary>
        /// <value><c>true</c> if valid; otherwise, <c>false</c>.</value>
        public bool Valid { 
            get { 
                return m_Valid;
            }
        }

        public static Timestamp FromUtc(uint UtcTime) {
            //
            // zero values mean "no value", so return empty
            //
            if (UtcTime == 0) {
                return new Timestamp();
            }

            DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            // Example: 86400 gives 1970-01-02 00:00 before the local conversion; the uint input
            // caps the result at early 2106.
            DateTime Utc = UnixEpoch.AddSeconds(UtcTime);
            DateTime Local = TimeZone.CurrentTimeZone.ToLocalTime(Utc);

            return new Timestamp(Local, true);
        }

        public static Timestamp FromUtc(string UtcTime, int Base) {
            try {
                // Base must be 2, 8, 10 or 16, or an exception is thrown; a null string yields 0,
                // which is treated as invalid.
                uint utc = Convert.ToUInt32(UtcTime, Base);
                if (utc == 0) {
                    return new Timestamp();
                }
                return FromUtc(utc);
            } catch (Exception) {
                return new Timestamp();
            }
        }
    }
}
