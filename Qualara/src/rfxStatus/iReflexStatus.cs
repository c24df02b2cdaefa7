/*
 * Defines a status interface with setters and properties for collapse, frame, battery, zone,
 * priority and RSSI values. It adds Add and Clear pairs for forward and reverse channel lists and
 * for GSL and LSL entries, and ends with a Paint call.
 */
using System;

namespace Qualara.rfxStatus
{
    /// <summary>
    /// The values number from zero in declaration order: fc0 to fc7 are 0 to 7, rc0 to rc7 are 8 to
    /// 15, sleep is 16 and bs is 17.
    /// </summary>
    public enum FrameAction
    {
        fc0, fc1, fc2, fc3, fc4, fc5, fc6, fc7,
        rc0, rc1, rc2, rc3, rc4, rc5, rc6, rc7,
        sleep,
        bs
    };

    /// <summary>
    /// The fields are private and are supplied through the constructor.
    /// </summary>
    public struct GSLEntry
    {
        uint Freq;
        uint flx_sf;
        public GSLEntry(uint Freq, uint flx_sf) { this.Freq = Freq; this.flx_sf = flx_sf; }
    };

    /// <summary>
    /// As with GSLEntry, no member exposes the fields, so outside code can only construct and pass
    /// these values; the default equality compares all fields.
    /// </summary>
    public struct LSLEntry
    {
        uint Freq;
        uint flx_sf;
        uint flx_sc;
        public LSLEntry(uint Freq, uint flx_sf, uint flx_sc) { this.Freq = Freq; this.flx_sf = flx_sf; this.flx_sc = flx_sc; }
    };

    public struct FChannel
    {
        uint Freq;
        bool Control;
        uint flx_sf;
        uint flx_sc;
        public FChannel(uint Freq, bool Control, uint flx_sf, uint flx_sc) { this.Freq = Freq; this.Control = Control; this.flx_sf = flx_sf; this.flx_sc = flx_sc; }
    };

    public struct RChannel
    {
        uint Freq;
        uint flx_ab;
        public RChannel(uint Freq, uint flx_ab) { this.Freq = Freq; this.flx_ab = flx_ab; }
    };

    public interface IHandler
    {
        void Update(Action a);
    };

    public interface iReflexStatus
    {
        void SetSCI(uint flx_sf, uint flx_sc, bool flx_SP);
        void SetIS(uint flx_if, uint flx_ic, uint flx_IP);
        void SetAutoCollapse(uint FrameNum, uint Count);
        void SetCurrentFrame(uint FrameNum, FrameAction Action);
        void SetBattery(uint Bars, double Voltage);

        uint ZoneID { get; set; }
        uint SubzoneID { get; set; }
        uint ZonePriority { get; set; }
        uint SubzonePriority { get; set; }

        int RSSI { get; set; }

        void AddFC(FChannel Channel);
        void ClearFC();

        void AddRC(RChannel Channel);
        void ClearRC();

        void AddGSL(GSLEntry Channel);
        void ClearGSL();

        void AddLSL(LSLEntry Channel);
        void ClearLSL();

        void Paint();
    }
}
