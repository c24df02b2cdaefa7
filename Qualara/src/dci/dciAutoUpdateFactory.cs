/*
 * Creates dciAutoUpdate handlers for a port, ESN and device code, and gives each one the actor,
 * logger, monitor and publisher supplied to the constructor. Both explicit interface
 * implementations build identical objects, so a caller holding either interface gets the same kind
 * of handler.
 */
namespace Qualara.dci {
    public class dciAutoUpdateFactory : DockMan.IQualaraDevHandlerFactoryAdv, IQualaraDeviceHandlerFactory {
        private ILogger m_Logger;
        private ICliPublisher m_Cache;
        private DockMan.IQualaraDevHandlerMonAdv m_Monitor;
        private Actor m_Actor;

        public dciAutoUpdateFactory(Actor Actor, ILogger Logger, DockMan.IQualaraDevHandlerMonAdv Monitor, ICliPublisher Cache) {
            m_Actor = Actor;
            m_Logger = Logger;
            m_Cache = Cache;
            m_Monitor = Monitor;
        }

        #region IQualaraDevHandlerFactoryAdv Members

        /// <summary>
        /// Reachable only through a DockMan.IQualaraDevHandlerFactoryAdv reference; each call
        /// returns a new handler that shares the factory's dependencies.
        /// </summary>
        DockMan.IQualaraDevHandlerAdv DockMan.IQualaraDevHandlerFactoryAdv.CreateObj(string PortName, string Esn, QualaraDeviceCodeType DevCode) {
            dciAutoUpdate Device = new dciAutoUpdate(PortName, Esn, DevCode, m_Cache, m_Actor, m_Monitor, m_Logger);
            return Device;
        }

        /// <summary>
        /// Builds the same handler as above, exposed through the IQualaraDeviceHandlerFactory
        /// reference.
        /// </summary>
        IQualaraDeviceHandler IQualaraDeviceHandlerFactory.CreateObj(string PortName, string Esn, QualaraDeviceCodeType DevCode) {
            dciAutoUpdate Device = new dciAutoUpdate(PortName, Esn, DevCode, m_Cache, m_Actor, m_Monitor, m_Logger);
            return Device;
        }

        #endregion
    }
}
