/*
 * Appends timestamped, level-tagged lines to a text log file named for the current day, inside a
 * per-application Log folder. The constructor builds the folder path and creates the folder. Each
 * WriteLogEntry call locks the instance and lets OpenFile close the stream on a day change and
 * reopen it for appending; it then writes one line and flushes. OpenFile also deletes older files
 * from the folder whenever it opens or closes a stream. The shared FileStream and StreamWriter
 * fields are touched only inside lock(this) in the shown callers.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Qualara
{
    public class TextLogger : ILogger
    {
        /// <summary>
        /// Builds "Log-" plus a two-digit month, a two-digit day and a four-digit year, then
        /// ".txt". For example, month 3 and day 7 give "Log-0307" followed by the year. OpenFile
        /// prepends the folder.
        /// </summary>
        private static string LogFileName(DateTime Time)
        {
            return
                "Log-" +
                Time.Month.ToString("D2") +
                Time.Day.ToString("D2") +
                Time.Year.ToString("D4") +
                ".txt";
        }

        /// <summary>
        /// Deletes every file matching "*.log" directly in the log folder whose last access time is
        /// earlier than t. OpenFile passes a cutoff seven days before the current time. Exceptions
        /// from GetFiles, FileInfo or Delete propagate to the caller.
        /// </summary>
        private void CleanFiles(DateTime t)
        {
            string[] Files = System.IO.Directory.GetFiles(m_LogFolder, "*.log");
            for (int i = 0; i != Files.Length; i++)
            {
                FileInfo file = new FileInfo(Files[i]);

                if (file.LastAccessTime < t)
                {
                    System.IO.File.Delete(Files[i]);
                }
            }
        }

        // must be in sync
        private void OpenFile(DateTime t)
        {
            // Set whenever a stream is closed or a new one is opened; it drives the cleanup at the
            // end.
            bool CleanFlag = false;

            //see if we are using a new days file
            
            if ( t.Day != m_CurDay )//we are in a new day so close current files if open
            {
                // The writer is closed before the stream it wraps.
                if (m_Writer != null)
                {
                    m_Writer.Close();
                    m_Writer.Dispose();
                    m_Writer = null;
                    CleanFlag = true;
                }
                if (m_File != null)
                {
                    m_File.Close();
                    m_File.Dispose();
                    m_File = null;
                    CleanFlag = true;
                }
            }

            //if the file isn't open then open it for appending
            if (m_File == null)
            {
                // Opening a file also triggers cleanup, so the first write of each run sweeps the
                // folder.
                CleanFlag = true;

                string FileName = LogFileName(t);
                try
                {
                    // Append creates the file if it is missing and positions at its end.
                    // FileShare.Read lets other processes read the log while it is open. If
                    // opening fails, no writer is created and the entry is dropped.
                    m_File = new FileStream(m_LogFolder + FileName, FileMode.Append, FileAccess.Write, FileShare.Read);
                }
                catch (Exception)
                {
                    m_File = null;
                }
            }
            // create the writer if we have file object
            
            if ( m_File != null && m_Writer == null )
            {
                try
                {
                    m_Writer = new StreamWriter(m_File);
                }
                catch ( Exception )
                {
                    m_Writer = null;
                }
            }
            //if we closed a file then we should clean any past files in the main folder
            
            if ( CleanFlag )
            {
                // Cleanup cutoff: a write at time t removes matching files last accessed more than
                // seven days before t.
                TimeSpan timediff = new TimeSpan(7, 0, 0, 0);// 7 Days
                t = t.Subtract(timediff);
                CleanFiles(t);
            }
        }

        private string m_LogFolder;
        private uint m_CurDay;
        private System.IO.FileStream m_File;
        private System.IO.StreamWriter m_Writer;

        /// <summary>
        /// A null or empty DataFolder falls back to the user's ApplicationData folder. A backslash
        /// is added only when missing, so "D:\X" and "D:\X\" with AppName "A" both give
        /// "D:\X\A\Log\". A CreateDirectory failure propagates out of the constructor.
        /// </summary>
        public TextLogger(string DataFolder, string AppName)
        {
            if (String.IsNullOrEmpty(DataFolder))
            {
                DataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            }

            // DataFolder is non-empty at this point, so indexing its last character is in range.
            if ( DataFolder[DataFolder.Length - 1] != '\\' )
            {
                m_LogFolder = DataFolder + "\\" + AppName + "\\Log\\";
            }
            else
            {
                m_LogFolder = DataFolder + AppName + "\\Log\\";
            }

            if (!System.IO.Directory.Exists(m_LogFolder))
            {
                System.IO.Directory.CreateDirectory(m_LogFolder);
            }
            // DateTime.Day runs from 1 to 31, so 0 never matches it and the first call is treated
            // as a new day.
            m_CurDay = 0;
        }

        /// <summary>
        /// Under the same lock as writes, closes the writer and stream when the current day differs
        /// from m_CurDay. The next write then reopens under that day's file name.
        /// </summary>
        private void Poll()
        {
            DateTime t;

            // Must lock the whole class so that resources don't close while writing
            lock (this)
            {
                t = DateTime.Now;
                if (t.Day != m_CurDay)
                {
                    if (m_Writer != null)
                    {
                        m_Writer.Close();
                        m_Writer.Dispose();
                        m_Writer = null;
                    }
                    if (m_File != null)
                    {
                        m_File.Close();
                        m_File.Dispose();
                        m_File = null;
                    }
                }
            }
        }

        /// <summary>
        /// Each line is "MM/dd/yyyy HH:mm:ss", a space, an 11-character level label, the message
        /// and the writer's newline. A Type outside the five cases gets no label. If no writer
        /// could be opened, the entry is silently dropped.
        /// </summary>
        void ILogger.WriteLogEntry(string Message, EventLogEntryType Type)
        {
            DateTime t;
            string s;

            // Must lock the whole class so that resources don't close while writing

            lock (this)
            {
                t = DateTime.Now;
                OpenFile(t);

                if (m_Writer != null)
                {
                    s = String.Format(@"{0:MM/dd/yyyy HH:mm:ss}", t);
                    m_Writer.Write(s);
                    m_Writer.Write(' ');

                    switch (Type)
                    {
                        case EventLogEntryType.Error:
                            m_Writer.Write("ERROR      ");
                            break;
                        case EventLogEntryType.Warning:
                            m_Writer.Write("WARNING    ");
                            break;
                        case EventLogEntryType.Information:
                            m_Writer.Write("INFO       ");
                            break;
                        case EventLogEntryType.SuccessAudit:
                            m_Writer.Write("AUDIT OK   ");
                            break;
                        case EventLogEntryType.FailureAudit:
                            m_Writer.Write("AUDIT FAIL ");
                            break;
                    }

                    m_Writer.Write(Message);
                    m_Writer.Write(m_Writer.NewLine);

                    // Flushes after every entry, so each line reaches the file stream before the
                    // lock is released.
                    m_Writer.Flush();
                }
            }
        }
    }
}
