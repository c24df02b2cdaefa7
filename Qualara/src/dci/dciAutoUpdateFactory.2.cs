using Qualara;
using DockMan;

namespace Qualara.dci
{
    // To use the dci library, instantiate this factory object, and pass it to the the device set object.
    // Internally when a new device is discovered, the device set object will call the factory to generate an auto-update handler for the device
    // Every CLI tag type that the handler supports must be included in the handler object
    // The update objects are expected to make use of the singleton cliCache object to access the updates.
    public class dciAutoUpdateFactory: IQualaraDeviceHandlerFactory
    {
        private Actor m_Actor;
        private ILogger m_Logger;
        private IQualaraDevHandlerMonAdv m_Monitor;
        private IQualaraCliCacheSubscriber m_Cache;

        public dciAutoUpdateFactory(Actor Actor, ILogger Logger, IQualaraDevHandlerMonAdv Monitor, IQualaraCliCacheSubscriber Cache)
        {
            m_Actor = Actor;
            m_Logger = Logger;
            m_Cache = Cache;
            m_Monitor = Monitor;
        }

        /// <summary>
        /// Only the M1503 basic dock gets a handler; for any other code this returns null.
        /// </summary>
        IQualaraDeviceHandler IQualaraDeviceHandlerFactory.CreateObj(string PortName, string Esn, QualaraDeviceCodeType DevCode)
        {
            switch (DevCode)
            {
                case QualaraDeviceCodeType.M1503_BasicDock:
                    // The actor, logger, monitor and cache given to the factory are not passed to
                    // this handler.
                    return new dciAutoUpdate<dciHandler1503>(PortName, Esn);

                default:
                    return null;
            }
        }
    }
}
