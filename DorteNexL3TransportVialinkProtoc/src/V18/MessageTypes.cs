namespace DorteNex.L3_Transport.VialinkProtocol.V18 {
    /// <summary>
    /// Extends the V16 list with SetRunAction, the module messages and the ZalleRex block.
    /// </summary>
    public enum MessageTypes : ushort {
        Unknown = 0x0000,
        GetInfo = 0x0001,
        WriteServiceHistoryEntry = 0x0064,
        ReadServiceHistoryEntry = 0x0065,
        ReadCustomProgram = 0x0066,

        ExitComMode = 0x1a,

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
        SetRunAction = 0x0405,

        ProgramStart = 0x0406,
        ProgramPause = 0x0407,
        ProgramContinue = 0x0408,
        ProgramAbort = 0x0409,
        ProgramGetInfo = 0x040A,

        ErrorRecovery = 0x040B,

        GetStepTextData = 0x040C,

        SetTipboxInfo = 0x040F,
        SetTimeDate = 0x040E,

        GetInfoModule = 0x0410,
        GetStatusModule = 0x0411,

        /// <summary>
        /// The ZalleRex block numbers continue from 0x1e with no 0x2a to 0x2f, so after
        /// GetSensorState (0x29) the next is 0x30. The Command values for the same operations
        /// differ, for example GetStatusZalleRex is 0x1d there.
        /// </summary>
        GetStatusZalleRex = 0x1e,
        SaveParameterPersistently = 0x1f,
        PowerOff = 0x20,
        SetActionInitialize = 0x21,
        SetActionMove = 0x22,
        SetActionTemperature = 0x23,
        SetHmiDefaults = 0x24,
        GetHmiDefaults = 0x25,
        SetHmiLockState = 0x26,
        SetBluetoothName = 0x27,
        GetBluetoothName = 0x28,
        GetSensorState = 0x29,
        GetSystemSensorValue = 0x30,
        GetCycleCounterValue = 0x31,
        SetServiceMode = 0x32,
        SetFactorySettings = 0x33,
        SetLED = 0x34,
        SetThermalActuators = 0x35,
        CheckFanSpeed = 0x36,
        SetBuzzer = 0x37,
        SetCalibrationParameter = 0x38,
        GetCalibrationParameter = 0x39,


        /// <summary>
        /// TerminateCommunication and ExitComMode share 0x1a, so converting 0x1a back to a name can
        /// give either one.
        /// </summary>
        TerminateCommunication = 0x1a,
        /// <summary>
        /// 0xc8 is 200.
        /// </summary>
        ResetIntoBootloader = 0xc8
    }
}
