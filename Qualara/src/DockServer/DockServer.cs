/*
 * Declares the dock server's programming record, packet codes and result codes.
 */
namespace Qualara.DockServer
{
    public struct DevProgrammingInfo
    {
        public string Esn;
        public uint PAddr;
        public uint Hix;
        public uint Freq;
        public int Spid;
        public string Password;
        public string EncryptionKey;
        public bool PreviouslyProgrammed;
    }

    /// <summary>
    /// Requests sit in 0x01xx and responses in 0x02xx, while RspResultCode at 0x8000 answers with a
    /// PacketResult; for example, ReqProgrammingInfo 0x0106 pairs by name with RspProgrammingInfo
    /// 0x0203.
    /// </summary>
    public enum PacketCode
    {
        ReqFirmwareVersion          = 0x0100,
        ReqFirmwareImage            = 0x0101,
        ReqUpgradeComplete          = 0x0102,
        ReqLog                      = 0x0103,
        ReqCheckSerialNumberExists  = 0x0104,
        ReqSerialNumberCreated      = 0x0105,
        ReqProgrammingInfo          = 0x0106,
        ReqMarkAsProgrammed         = 0x0107,
        ReqUploadNVLog              = 0x0108,

        RspFirmwareVersion          = 0x0200,
        RspFirmwareImage            = 0x0201,
        RspLog                      = 0x0202,
        RspProgrammingInfo          = 0x0203,

        RspResultCode               = 0x8000,
    }

    /// <summary>
    /// Based on ulong although all values fit in 32 bits; Success is zero and each failure value
    /// has bit 31 set.
    /// </summary>
    public enum PacketResult : ulong
    {
        Success                 = 0,
        RecordNotFound          = 0x80000001,
        UnrecognizedPacket      = 0x80000002,
        UnknownError            = 0x80000003,
        RecordAlreadyExists     = 0x80000004,
    }
}
