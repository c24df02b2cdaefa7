/*
 * Keeps to one running instance by holding a named mutex while the message loop runs; a later
 * instance broadcasts the registered WM_SHOWME message and exits without showing a form.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Management;
using System.Runtime.InteropServices;
namespace DockMan
{
    static class Program
    {
        static Mutex mutex = new Mutex(true, "{8F6F0AC4-B9A1-45fd-A8CF-72F04F7DDE8F}");
        
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] Args)
        {
            // A zero timeout makes this a non-blocking test, which is true when this process owns
            // the mutex.
            if (mutex.WaitOne(System.TimeSpan.Zero, true))
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                if (Args.Length == 1)
                {
                    // Only a single argument of exactly "-s" or "-S" builds the form with true,
                    // and runs it only if ShouldRun agrees; any other argument or argument count
                    // runs a form built with false.
                    if (Args[0].CompareTo("-s") == 0 || Args[0].CompareTo("-S") == 0)
                    {
                        formMain F1 = new formMain(true);

                        if (F1.ShouldRun())
                        {
                            Application.Run(F1);
                        }
                    }
                    else
                    {
                        Application.Run(new formMain(false));
                    }
                }
                else
                {
                    Application.Run(new formMain(false));
                }

                mutex.ReleaseMutex();

            }
            else
            {
                NativeMethods.PostMessage((IntPtr)NativeMethods.HWND_BROADCAST, NativeMethods.WM_SHOWME, IntPtr.Zero, IntPtr.Zero);
            }
        }
    }
    internal class NativeMethods
    {
        public const int HWND_BROADCAST = 0xffff;
        /// <summary>
        /// RegisterWindowMessage returns the same id for the same string in every process, so the
        /// sending and running instances agree on the value.
        /// </summary>
        public static readonly int WM_SHOWME = RegisterWindowMessage("WM_SHOWME");
        [DllImport("user32")]
        public static extern bool PostMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);
        [DllImport("user32")]
        public static extern int RegisterWindowMessage(string message);
    }


}
