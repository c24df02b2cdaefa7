/*
 * Declares the callbacks that report dock attach, removal and status per dci session, and the dock
 * client's connection and transaction state as text.
 */
namespace Qualara
{
    public interface IQualaraDeviceHandlerMonitor
    {
        void DeviceAttached(uint dciSession, string dockEsn, string dockDescription);
        void DeviceRemoved(uint dciSession);
        void StatusUpdate(uint dciSession, string devEsn, string devFakeEsn, string StateInfo);
    }

    public interface IDockClientMonitor
    {
        void UpdateConnection(bool GoodConnection, string StateInfo);
        void UpdateTransaction(string StateInfo);
    }
}
