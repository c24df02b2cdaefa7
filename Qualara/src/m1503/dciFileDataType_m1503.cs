/*
 * Numbers the M1503 log entry types, log channels and on-device file identifiers. The file IDs
 * group by their top hex digit: 0x1xxx for the bootloader, 0x2xxx for the application, 0x3xxx for
 * equipment ID files, and 0x4xxx for logs, codeplug, settings and diagnostics.
 */
using Qualara.m1503;

namespace Qualara.m1503
{
    public enum LogInfoType
    {
        logType_TextDebug = 100,                    
        logType_TextInfo = 105,
        logType_TextError = 101,                    
        /// <summary>
        /// Each Code type is its Text type minus 32: Debug goes from 100 to 68, Error from 101 to
        /// 69 and Info from 105 to 73.
        /// </summary>
        logType_CodeDebug = LogInfoType.logType_TextDebug - 32,
        logType_CodeInfo = LogInfoType.logType_TextInfo - 32,
        logType_CodeError = LogInfoType.logType_TextError - 32,
    }

    public enum LogInfoChan
    {
        /// <summary>
        /// Channel values run consecutively from 48 to 53.
        /// </summary>
        logChannel_System = 48,
        logChannel_Fs = 49,
        logChannel_MsgDb = 50,
        logChannel_ReflexControl = 51,
        logChannel_ReflexMsg = 52,
        logChannel_UI = 53,
    }

    public enum File
    {
        RealTimeLog = 0x4001,                   // 16385
        NvLog = 0x4002,                         // 16386

        CodeplugCode = 0x4010,                  // 16400
        CodeplugExt = 0x4011,                   // 16401
        CodeplugFact = 0x4012,                  // 16402
        SplKeys = 0x4020,                       // 16416

        Settings = 0x4100,                      // 16640

        Diagnostic = 0x4200,
        Message = 0x4201,                       // 16897

        Emulation = 0x4202,

        FsInfo = 0x4210,

        // Equipment ID files ---------------- // 0x3000 - 0x4000
        Esn = 0x3001,                           // 12289
        FactKey = 0x3002,
        HwConfig = 0x3003,                      // 12291

        // FLASH executable files     
        Application = 0x2001,                   // 8193
        Bootloader = 0x1001
    }
}
