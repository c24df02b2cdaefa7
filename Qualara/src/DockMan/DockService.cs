/*
 * Assembles a dock service from one shared background actor, a text logger, a dock client for the
 * given server address and port, a named CLI cache, an auto-update handler factory and a device
 * set. Start brings the parts up in dependency order, and Stop takes them down in reverse and then
 * blocks until the actor has finished. The request methods pass straight to the dock client
 * through its ICliPullServer side, but only while the actor is running.
 */
using System;

using System.Threading;

namespace DockMan
{
    public class DockService : IDisposable
    {
        Qualara.cliCache m_Cache;
        Qualara.QualaraDeviceSet m_DevSet;
        Qualara.DockClient m_Client;
        Qualara.TextLogger m_Logger;
        Qualara.dci.dciAutoUpdateFactory m_HandlerFactory;
        private IQualaraDevHandlerMonAdv m_Monitor;
        Qualara.Actor m_Actor;
        Semaphore m_Semaphore = new Semaphore(0, 1);

        bool m_Disposed;

        /// <summary>
        /// Order matters: the cache receives the client and the handler factory receives the cache,
        /// so each must exist before the next is built.
        /// </summary>
        public DockService(IQualaraDevHandlerMonAdv DevMonitor, Qualara.IDockClientMonitor DockMonitor, Qualara.IQualaraCliCacheMonitor CacheMonitor, string CliCacheName, string ServerUrl, int ServerPort)
        {
            m_Actor = new Qualara.Actor("background");
            m_Logger = new Qualara.TextLogger(null, "QualaraDockMan");
            m_Client = new Qualara.DockClient(m_Actor, DockMonitor, m_Logger, ServerUrl, ServerPort);
            m_Cache = new Qualara.cliCache(CliCacheName, null, m_Actor, m_Client, CacheMonitor);

            m_Monitor = DevMonitor;
            m_HandlerFactory = new Qualara.dci.dciAutoUpdateFactory(m_Actor, m_Logger, m_Monitor, m_Cache);
            m_DevSet = new Qualara.QualaraDeviceSet(m_Actor, m_HandlerFactory, m_Logger);
        }

        public void Start()
        {
            m_Actor.Start();
            m_Client.Start();
            m_Cache.Start();
            m_DevSet.Start();
        }

        /// <summary>
        /// The device set's Stop only queues a message on the actor, so the loop polls every 250
        /// ms, with no limit, until the actor reports that it is no longer running.
        /// </summary>
        public void Stop()
        {
            m_DevSet.Stop();
            m_Cache.Stop();
            m_Client.Stop();
            m_Actor.Stop();

            while (m_Actor.Running())
            {
                Thread.Sleep(250);
            }
        }

        /// <summary>
        /// Runs only on its first call and releases the device set and dock client.
        /// </summary>
        public void Dispose()
        {
            if (!m_Disposed)
            {
                m_Disposed = true;

                if (m_DevSet != null)
                {
                    m_DevSet.Dispose();
                    m_DevSet = null;
                }

                if (m_Client != null)
                {
                    m_Client.Dispose();
                    m_Client = null;
                }
            }
        }

        /// <summary>
        /// A null or empty label is not passed to the cache.
        /// </summary>
        public void ChangeCliCacheLabel(string newStr)
        {
            if ((newStr != null) && (newStr.Length > 0))
            {
                m_Cache.UpdateLabel(newStr);
            }
        }

        /// <summary>
        /// When the actor has stopped, the request is dropped without error and PullClient never
        /// receives a Response; the request methods below behave the same way.
        /// </summary>
        public void CheckSerialNumber(Qualara.ICliPullClient PullClient, string Esn)
        {
            if (m_Actor.Running())
            {
                ((Qualara.ICliPullServer)m_Client).CheckSerialNumAsNew(PullClient, Esn);
            }
        }

        public void CreateSerialNumber(Qualara.ICliPullClient PullClient, string Esn)
        {
            if (m_Actor.Running())
            {
                ((Qualara.ICliPullServer)m_Client).MarkDeviceAsCreated(PullClient, Esn);
            }
        }

        public void GetProgrammingInfoFromEsn(Qualara.ICliPullClient PullClient, string Esn)
        {
            if (m_Actor.Running())
            {
                ((Qualara.ICliPullServer)m_Client).RequestProgrammingInfo(PullClient, Esn);
            }
        }

        public void MarkDeviceAsProgrammed(Qualara.ICliPullClient PullClient, string Esn)
        {
            if (m_Actor.Running())
            {
                ((Qualara.ICliPullServer)m_Client).MarkDeviceAsProgrammed(PullClient, Esn);
            }
        }

        public void UploadNVLog(Qualara.ICliPullClient PullClient, string Esn, ArraySegment<byte> NVLog)
        {
            if (m_Actor.Running())
            {
                ((Qualara.ICliPullServer)m_Client).SendNVLog(PullClient, Esn, NVLog);
            }
        }

        public void MarkDeviceAsUpdated(Qualara.ICliPullClient PullClient, string Esn, Qualara.cliFile.ImageTagType ImageTag, uint Version)
        {
            if (m_Actor.Running())
            {
                ((Qualara.ICliPullServer)m_Client).MarkDeviceAsUpdated(PullClient, Esn, ImageTag, Version);
            }
        }

        /// <summary>
        /// Unlike the request methods, this calls the cache whether or not the actor is running.
        /// </summary>
        public void Purge()
        {
            m_Cache.Purge();
        }
    }
}
