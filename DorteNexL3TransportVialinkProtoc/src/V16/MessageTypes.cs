/*
 * Wire message numbers of protocol V16, grouped by range: 0x00xx for info, service history and
 * custom programs, 0x02xx for file access, and 0x04xx for pipette and program control.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.V16 {
    public enum MessageTypes : ushort {
        Unknown = 0x0000,
        GetInfo = 0x0001,
        WriteServiceHistoryEntry = 0x0064,
        ReadServiceHistoryEntry = 0x0065,
        ReadCustomProgram = 0x0066,

        /// <summary>
        /// Listed after the 0x0064 block but numbered 0x001a, below it.
        /// </summary>
        ExitComMode = 0x001a,

        FileAccessListAssistPlusApplications = 0x0200,
        FileAccessOpenWrite = 0x0201,
        FileAccessRead = 0x0202,
        FileAccessWrite = 0x0203,
        FileAccessClose = 0x0204,
        FileAccessOpenRead = 0x0205,
        FileAccessRename = 0x0206,
        FileAccessDelete = 0x0207,

        GetFreeUserSpace = 0x0210,

        GetInfoPipette = 0x0401,
        GetInfoAssist = 0x0402,
        GetStatus = 0x0403,
        SetAction = 0x0404,

        /// <summary>
        /// 0x0405 has no member here, so ProgramStart follows SetAction with a gap.
        /// </summary>
        ProgramStart = 0x0406,
        ProgramPause = 0x0407,
        ProgramContinue = 0x0408,
        ProgramAbort = 0x0409,
        ProgramGetInfo = 0x040A,

        ErrorRecovery = 0x040B,

        GetStepTextData = 0x040C,

        /// <summary>
        /// SetTipboxInfo (0x040F) is declared before SetTimeDate (0x040E), so declaration order is
        /// not numeric order.
        /// </summary>
        SetTipboxInfo = 0x040F,
        SetTimeDate = 0x040E,
    }
}
