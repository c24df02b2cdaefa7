/*
 * Extends the basic device handler and monitor contracts with session-keyed prompt-and-reply calls
 * for firmware updates, serial number assignment, programming values and NV log upload. Monitor
 * callbacks that need an answer pass the handler along with the dci session. For each step the
 * handler exposes value, cancel and signal methods.
 */
using System;
using System.Timers;


using Qualara;

namespace DockMan
{
    /// <summary>
    /// Separate from IQualaraDeviceHandlerFactory so these handlers can take the prompt-and-reply
    /// calls below.
    /// </summary>
    public interface IQualaraDevHandlerFactoryAdv
    {
        IQualaraDevHandlerAdv CreateObj(string PortName, string Esn, Qualara.QualaraDeviceCodeType DevCode);
    }

    public interface IQualaraDevHandlerAdv : IQualaraDeviceHandler
    {

        void UpdateDeviceSignal(uint dciSession);
        void UpdateDevice(uint dciSession, Qualara.cliFile.ImageTagType Type);
        void UpdateCancel(uint dciSession, Qualara.cliFile.ImageTagType Type);

        void NewEsnValue(uint dciSession, string Esn);
        void NewEsnCancel(uint dciSession);
        void NewEsnSignal(uint dciSession);

        /// <summary>
        /// SettingsPath travels alongside the programming info record from the dock server.
        /// </summary>
        void NewProgValues(uint dciSession, Qualara.DockServer.DevProgrammingInfo ProgInfo, string SettingsPath);
        void NewProgCancel(uint dciSession);
        void NewProgSignal(uint dciSession);

        /// <summary>
        /// Reports only whether the NV log step succeeded, with no result code.
        /// </summary>
        void NVLogUpdate(uint dciSession, bool Success);
    }

    public interface IQualaraDevHandlerMonAdv : Qualara.IQualaraDeviceHandlerMonitor
    {
        void UpdateAvailable(IQualaraDevHandlerAdv Handler, uint dciSession, string devEsn, cliFile.ImageTagType Type, uint NewVersion, uint OldVersion);
        void Updated(uint dciSession, string devEsn, cliFile.ImageTagType Type, uint Version);
        void GetEsn(IQualaraDevHandlerAdv Handler, uint dciSession);
        void EsnProgrammed(IQualaraDevHandlerAdv Handler, uint dciSession, string devEsn);
        void CheckProgramming(IQualaraDevHandlerAdv Handler, uint dciSession, string Esn);
        void ProgrammingSyned(uint dciSession, string devEsn);
        void DevSendNVLog(IQualaraDevHandlerAdv Handler, uint dciSession, string Esn, ArraySegment<byte> NVLog);
        void DeviceFinished(uint dciSession, string devEsn, bool Success);
        /// <summary>
        /// Unlike the prompts above, MessageReceived, Updated and DeviceFinished carry no handler
        /// to reply through.
        /// </summary>
        void MessageReceived(uint dciSession, string devEsn, Qualara.m1503.dci1503_MsgDb_RxMsgRow Msg);
    }
}
