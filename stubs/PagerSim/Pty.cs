// Stand-in part: the pty pair that plays the dock's serial line for the pager stand-in.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace PagerSim
{
    /// <summary>
    /// A pty pair. The slave's path is the dock's port; the pager reads and writes the master.
    /// The window size's row count is the docked flag that the PtyModem shim shows as DSR.
    /// </summary>
    public class Pty : IDisposable
    {
        [DllImport("libc", SetLastError = true)] static extern int posix_openpt(int flags);
        [DllImport("libc")] static extern int grantpt(int fd);
        [DllImport("libc")] static extern int unlockpt(int fd);
        [DllImport("libc")] static extern IntPtr ptsname(int fd);
        [DllImport("libc", SetLastError = true)] static extern int open(string path, int flags);
        [DllImport("libc")] static extern int close(int fd);
        [DllImport("libc")] static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")] static extern void cfmakeraw(byte[] termios);
        [DllImport("libc")] static extern int tcsetattr(int fd, int action, byte[] termios);
        [DllImport("libc")] static extern int ioctl(int fd, ulong request, ushort[] winsize);
        [DllImport("libc", EntryPoint = "ioctl")] static extern int ioctl_int(int fd, ulong request, int[] value);
        [DllImport("libc")] static extern int poll(int[] fds, ulong nfds, int timeout);
        [DllImport("libc")] static extern IntPtr read(int fd, byte[] buf, IntPtr count);
        [DllImport("libc")] static extern IntPtr write(int fd, byte[] buf, IntPtr count);
        [DllImport("libc")] static extern int symlink(string target, string link);
        [DllImport("libc")] static extern int unlink(string path);

        const int O_RDWR = 2, O_NOCTTY = 0x100;
        const ulong TIOCSWINSZ = 0x5414, FIONREAD = 0x541B;

        private int m_Master;
        private int m_Slave;
        private string m_Link;

        public Stream Master;
        public string SlavePath;

        /// <summary>
        /// Opens the pair in raw mode and, if Link is given, makes Link a symbolic link to the
        /// slave. The pager keeps the slave open too, so the master never reads EIO while the
        /// port is closed.
        /// </summary>
        public Pty(string Link)
        {
            int master = posix_openpt(O_RDWR | O_NOCTTY);
            if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0)
                throw new IOException("no pty: errno " + Marshal.GetLastWin32Error());
            SlavePath = Marshal.PtrToStringAnsi(ptsname(master));
            m_Slave = open(SlavePath, O_RDWR | O_NOCTTY);
            byte[] termios = new byte[256];
            tcgetattr(m_Slave, termios);
            cfmakeraw(termios);
            tcsetattr(m_Slave, 0, termios);
            m_Master = master;
            Master = new MasterStream(master);
            if (Link != null)
            {
                unlink(Link);
                if (symlink(SlavePath, Link) != 0)
                    throw new IOException("cannot link " + Link + " to " + SlavePath);
                m_Link = Link;
            }
        }

        /// <summary>
        /// Waits up to Ms milliseconds for input on the master and returns the bytes it holds.
        /// </summary>
        public int WaitInput(int Ms)
        {
            int fd = m_Master;
            int[] n = new int[1];
            poll(new int[] { fd, 1 }, 1, Ms);
            return ioctl_int(fd, FIONREAD, n) == 0 ? n[0] : 0;
        }

        public bool Docked
        {
            set { ioctl(m_Master, TIOCSWINSZ, new ushort[] { (ushort)(value ? 1 : 0), 0, 0, 0 }); }
        }

        public void Dispose()
        {
            if (m_Link != null)
                unlink(m_Link);
            m_Link = null;
            if (m_Master >= 0)
                close(m_Master);
            m_Master = -1;
            if (m_Slave >= 0)
                close(m_Slave);
            m_Slave = -1;
        }

        /// <summary>
        /// The master end as a stream (Mono's FileStream does not take a pty's handle).
        /// </summary>
        class MasterStream : Stream
        {
            private int m_Fd;
            public MasterStream(int Fd) { m_Fd = Fd; }
            public override int Read(byte[] buffer, int offset, int count)
            {
                byte[] b = new byte[count];
                int n = (int)read(m_Fd, b, (IntPtr)count);
                if (n > 0)
                    Array.Copy(b, 0, buffer, offset, n);
                return n;
            }
            public override void Write(byte[] buffer, int offset, int count)
            {
                byte[] b = new byte[count];
                Array.Copy(buffer, offset, b, 0, count);
                for (int done = 0, n; done < count; done += n)
                {
                    n = (int)write(m_Fd, b, (IntPtr)(count - done));
                    if (n <= 0)
                        throw new IOException("pty write failed");
                    Array.Copy(b, n, b, 0, count - done - n);
                }
            }
            public override void Flush() { }
            public override bool CanRead { get { return true; } }
            public override bool CanWrite { get { return true; } }
            public override bool CanSeek { get { return false; } }
            public override long Length { get { throw new NotSupportedException(); } }
            public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
            public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
            public override void SetLength(long value) { throw new NotSupportedException(); }
        }
    }
}
