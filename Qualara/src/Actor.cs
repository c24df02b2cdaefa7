/*
 * Runs queued messages one at a time on one worker thread. A start count guarded by m_Lock keeps
 * the worker alive: each Start call and each accepted message adds one, and each Stop takes one
 * away. The worker calls Stop after every message it runs, so its loop ends once the count drops
 * to zero.
 */
using System.Threading;

namespace Qualara
{
    // A simple implementation of the Actor Pattern
    public class Actor
    {
        private Thread m_Thread;
        private messageQ m_Q;
        /// <summary>
        /// Counts Start calls plus accepted messages not yet run; the thread is started only on the
        /// increment from zero.
        /// </summary>
        private uint m_StartCount;
        private object m_Lock = new object();
        /// <summary>
        /// Volatile so the worker loop sees the flag that Stop sets on another thread.
        /// </summary>
        private volatile bool m_Stop;

        private class WakeMessage : messageQ.IMessage
        {
            public void Execute() { }
        }

        public Actor(string Name)
        {
            m_Stop = false;
            m_Q = new messageQ(128, m_Lock);
            m_Stop = false;
            m_Thread = new Thread(new ThreadStart(this.Thread));
            m_Thread.Name = Name;

        }

        public bool Running()
        { 
             return m_Thread != null && m_Thread.IsAlive;
        }

        public void Start()
        {
            lock (m_Lock)
            {
                if (m_StartCount == 0) m_Thread.Start();
                m_StartCount++;
            }
        }

        public void Stop()
        {
            lock (m_Lock)
            {
                m_StartCount--;
                if (m_StartCount == 0)
                {
                    m_Stop = true;
                    // The thread may be waiting on an empty queue; an empty message wakes it to
                    // see m_Stop.
                    m_Q.AddQ(new WakeMessage());
                }
            }
        }

        public void AddQ(messageQ.IMessage Message)
        {
            lock (m_Lock)
            {
                if (!m_Stop)
                {
                    m_Q.AddQ(Message);
                    Start();
                }
            }
        }

        public bool InThisThread() { return System.Threading.Thread.CurrentThread == m_Thread; }

        private void Thread()
        {
            while (!m_Stop)
            {
                messageQ.IMessage Message;
                Message = m_Q.GetQ();
                Message.Execute();
                Message = null;
                // Balances the Start made by AddQ for this message, so the count reaches zero only
                // when no queued work or external Start remains.
                Stop();
            }
        }
    }
}
