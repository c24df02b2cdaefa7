/*
 * Collects the pieces of one log line in a StringBuilder and hands the finished line to an
 * ILogger. When an ID is given, the line starts with that ID and a space. Append overloads add
 * text, and Flush writes the line with the chosen entry type and then resets the builder to the
 * prefix alone.
 */
using System;
using System.Text;
using System.Diagnostics;

namespace Qualara
{
    public class LoggerNode
    {
        private string m_ID;
        private ILogger m_Logger;
        /// <summary>
        /// Starts at 128 characters and grows, so a long line such as an exception's text fits.
        /// </summary>
        private StringBuilder m_String = new StringBuilder(128);
        /// <summary>
        /// Length of the prefix alone, for example 5 for ID "Dock" ("Dock "); Flush treats a
        /// builder of exactly this length as holding nothing to write.
        /// </summary>
        private int m_EmptyLen;
        public LoggerNode(ILogger Logger, string ID)
        {
            m_Logger = Logger;
            m_ID     = ID;
            m_String.Length = 0;
            if (!string.IsNullOrEmpty(m_ID))
            {
                m_String.Append(m_ID);
                m_String.Append(' ');
            }
            m_EmptyLen = m_String.Length;
        }
        public ILogger Logger
        {
            get { return m_Logger; }
        }
        public void Append(bool v)
        {
            m_String.Append(v);
        }
        public void Append(byte v)
        {
            m_String.Append(v);
        }
        public void Append(char v)
        {
            m_String.Append(v);
        }
        public void Append(char[] v)
        {
            m_String.Append(v);
        }
        public void Append(string v)
        {
            m_String.Append(v);
        }
        public void Append(int v)
        {
            m_String.Append(v);
        }
        public void Append(uint v)
        {
            m_String.Append(v);
        }
        /// <summary>
        /// Nothing is sent when only the prefix is present, so two Flush calls in a row write one
        /// entry. Clearing and re-appending the ID restores a prefix of the same length, which
        /// keeps m_EmptyLen correct.
        /// </summary>
        public void Flush(EventLogEntryType Type)
        {
            if (m_String.Length != m_EmptyLen)
            {
                m_Logger.WriteLogEntry(m_String.ToString(), Type);
                m_String.Length = 0;
                if (!string.IsNullOrEmpty(m_ID))
                {
                    m_String.Append(m_ID);
                    m_String.Append(' ');
                }
            }
        }
    }
}
