using System;

namespace DorteNex.L3_Transport.VialinkProtocol {
    /// <summary>
    /// Property Description
    /// </summary>
    public enum DataType {
        /// <summary>
        /// The V18 frame DataType uses the same numbers as a byte, so values convert by cast.
        /// </summary>
        None = 0,
        Byte = 1,
        UInt16 = 2,
        Int16 = 3,
        UInt32 = 4,
        Int32 = 5,
        Array = 6,
        String = 7,
        /// <summary>
        /// Raw values for this type count tenths, so a value of 375 means 37.5.
        /// </summary>
        Temp_10th = 8,
        Position_10th = 9,
        Speed_rpm = 10,
        Time_s = 11
    }

    /// <summary>
    /// Write Protect enum.
    /// </summary>
    [Flags]
    public enum WriteProtect : byte {
        StandardPrograms = 0x01,
        CustomPrograms = 0x02,
        Calibration = 0x04,
        Toolbox = 0x08,
        TipSpacing = 0x10,
        Password = 0x20
    }


    /// <summary>
    /// Protocol command definition. 
    /// Used for serial communication, external control and RS232 logging command.
    /// </summary>
    public enum Command {
        /// <summary>
        /// These numbers are internal to the library. On the wire, each protocol version maps them
        /// to its own message type.
        /// </summary>
        GetInfo = 0x00,
        ListApplications = 0x01,
        GetStatus = 0x02,
        GetFreeUserSpace = 0x03,    // Get free user memory space
        SetTipboxInfo = 0x04,       // Set dimension and position of tip box
        SetTimeDate = 0x05,         // Set the time and date of internal clock
        GetInfoPipette = 0x06,      // Get information about pipette
        GetInfoAssist = 0x07,       // Get information about assist
        GetProgramInfo = 0x08,      // Get information about a one or all current pipetting programs
        StartProgram = 0x09,        // Start pipetting program
        ReadCustomProgram = 0x0a,   // Read a detailed definition of the given program, can also be all steps of a VIALAB program
        ReadServiceHistory = 0x0b,  // Read one requested entry out of the service history
        WriteServiceHistory = 0x0c, // Write one conducted service entry in the service history

        // File Access Services
        FileAccessOpenWrite = 0x0d, // Starts writing new firmware in the determined memory area.
        FileAccessOpenRead = 0x0e,  // Starts the reading process for the determined memory area.
        FileAccessWrite = 0x0f,     // Writes a page of data in the determined memory area.
        FileAccessRead = 0x10,      // Reads a defined number of data from the device at the given address.
        FileAccessClose = 0x11,     // Ends the process of writing, reading or clearing a memory area of the device.

        GetStepTextData = 0x12,

        // Device Control Functions
        Continue = 0x13,            // Continue executing program
        Abort = 0x14,               // Stop/Abort executing program
        Pause = 0x15,               // Pause execution of the running program

        ExitComMode = 0x16,         // Exit RS232 logging mode
        ExitApiMode = 0x17,         // Exit Vialink External Control mode

        ErrorRecovery = 0x18,       // Invokes a recovery procedure for the current error cause

        SetAction = 0x19,           // Set / reset the actually blocking action for pipetting program execution.

        SetRunAction = 0x1A,
        TerminateCommunication = 0x1b,
        ResetIntoBootloader = 0x1c,
        GetStatusZalleRex = 0x1d,
        SaveParameterPersistently = 0x1e,
        PowerOff = 0x1f,
        SetActionInitialize = 0x20,
        SetActionMove = 0x21,
        SetActionTemperature = 0x22,
        SetHmiDefaults = 0x23,
        GetHmiDefaults = 0x24,
        SetHmiLockState = 0x25,
        SetBluetoothName = 0x26,
        GetBluetoothName = 0x27,
        GetSensorState = 0x28,
        GetSystemSensorValue = 0x29,
        SetServiceMode = 0x2a,
        SetFactorySettings = 0x2b,
        SetLED = 0x2c,
        SetThermalActuators = 0x2d,
        CheckFanSpeed = 0x2e,
        SetBuzzer = 0x2f,
        GetInfoModule = 0x30,
        GetStatusModule = 0x31,
        GetCycleCounterValue = 0x32,
        SetCalibrationParameter = 0x33,
        GetCalibrationParameter = 0x34
    }

    /// <summary>
    /// Firmware type definition. 
    /// </summary>
    public enum FirmwareType : ushort {
        /// <summary>
        /// There is no value 0x07.
        /// </summary>
        Vision = 0x01,
        Viaflo96 = 0x02,
        Sge = 0x03,
        PipetteII = 0x04,
        Assist = 0x05,
        Viaflo96II = 0x06,
        VoyagerII = 0x08,
        AssistII = 0x09,
        PipetteIII = 0x0A,
        VoyagerIII = 0x0B,
        Mini96 = 0x0C,
        DOne = 0x0D,
        Zallerex = 0x0E
    }

    /// <summary>
    /// Module type definition.
    /// </summary>
    public enum ModuleType : ushort {
        /// <summary>
        /// Each value is the family number times 100 plus the index within that family. For
        /// example, V96_HEAD_300 is 2*100+4 = 204.
        /// </summary>
        UNDEFINED = 0x0000,
        /// <summary>
        /// Within the pipette family the index follows the same order as PipetteModelNumber, so 100
        /// + model number gives this value up to model 0x1E.
        /// </summary>
        PIPETTE_SINGLE_CHANNEL_12_5 = 1 * 100,
        PIPETTE_MULTI_CHANNEL_8CH_12_5 = 1 * 100 + 1,
        PIPETTE_MULTI_CHANNEL_12CH_12_5 = 1 * 100 + 2,
        PIPETTE_MULTI_CHANNEL_16CH_12_5 = 1 * 100 + 3,
        PIPETTE_VOYAGER_8CH_12_5 = 1 * 100 + 4,
        PIPETTE_VOYAGER_12CH_12_5 = 1 * 100 + 5,

        PIPETTE_SINGLE_CHANNEL_50 = 1 * 100 + 6,
        PIPETTE_MULTI_CHANNEL_8CH_50 = 1 * 100 + 7,
        PIPETTE_MULTI_CHANNEL_12CH_50 = 1 * 100 + 8,
        PIPETTE_MULTI_CHANNEL_16CH_50 = 1 * 100 + 9,
        PIPETTE_VOYAGER_8CH_50 = 1 * 100 + 10,
        PIPETTE_VOYAGER_12CH_50 = 1 * 100 + 11,

        PIPETTE_SINGLE_CHANNEL_125 = 1 * 100 + 12,
        PIPETTE_MULTI_CHANNEL_8CH_125 = 1 * 100 + 13,
        PIPETTE_MULTI_CHANNEL_12CH_125 = 1 * 100 + 14,
        PIPETTE_MULTI_CHANNEL_16CH_125 = 1 * 100 + 15,
        PIPETTE_VOYAGER_8CH_125 = 1 * 100 + 16,
        PIPETTE_VOYAGER_12CH_125 = 1 * 100 + 17,

        PIPETTE_SINGLE_CHANNEL_300 = 1 * 100 + 18,
        PIPETTE_MULTI_CHANNEL_8CH_300 = 1 * 100 + 19,
        PIPETTE_MULTI_CHANNEL_12CH_300 = 1 * 100 + 20,
        PIPETTE_VOYAGER_4CH_300 = 1 * 100 + 21,
        PIPETTE_VOYAGER_6CH_300 = 1 * 100 + 22,
        PIPETTE_VOYAGER_8CH_300 = 1 * 100 + 23,

        PIPETTE_SINGLE_CHANNEL_1250 = 1 * 100 + 24,
        PIPETTE_MULTI_CHANNEL_8CH_1250 = 1 * 100 + 25,
        PIPETTE_MULTI_CHANNEL_12CH_1250 = 1 * 100 + 26,
        PIPETTE_VOYAGER_4CH_1250 = 1 * 100 + 27,
        PIPETTE_VOYAGER_6CH_1250 = 1 * 100 + 28,
        PIPETTE_VOYAGER_8CH_1250 = 1 * 100 + 29,

        PIPETTE_SINGLE_CHANNEL_5000 = 1 * 100 + 30,
        /// <summary>
        /// Indices 31 to 33 have no matching PipetteModelNumber.
        /// </summary>
        PIPETTE_D_ONE_5_1250_1 = 1 * 100 + 31,
        PIPETTE_D_ONE_5_1250_2 = 1 * 100 + 32,
        PIPETTE_STEP_1100 = 1 * 100 + 33,


        V96_NO_HEAD = 2 * 100,
        V96_HEAD_12_5 = 2 * 100 + 1,
        V96_HEAD_50 = 2 * 100 + 2,
        V96_HEAD_125 = 2 * 100 + 3,
        V96_HEAD_300 = 2 * 100 + 4,
        V96_HEAD_1250 = 2 * 100 + 5,

        V384_NO_HEAD = 3 * 100,
        V384_HEAD_12_5 = 3 * 100 + 1,
        V384_HEAD_50 = 3 * 100 + 2,
        V384_HEAD_125 = 3 * 100 + 3,
        V384_HEAD_300 = 3 * 100 + 4,
        V384_HEAD_1250 = 3 * 100 + 5,

        MINI96_12_5 = 4 * 100,
        MINI96_125 = 4 * 100 + 1,
        MINI96_300 = 4 * 100 + 2,
        MINI96_1250 = 4 * 100 + 3,

        ASSIST_ASSIST = 5 * 100,
        ASSIST_ASSIST_PLUS = 5 * 100 + 1,

        ZALLEREX_MAG = 6 * 100,
        ZALLEREX_HEATMAG = 6 * 100 + 1,

        /// <summary>
        /// One past the last defined value, 602.
        /// </summary>
        LAST = 6 * 100 + 2,
    }

    // Pipette status definition
    public enum PipetteStatus : ushort {
        /// <summary>
        /// Values 0x0000 to 0x000E run in sequence, and Exit jumps to 0x0063, which is 99.
        /// </summary>
        Ready = 0x0000,
        Busy = 0x0001,
        Pause = 0x0002,
        Abort = 0x0003,
        Error = 0x0004,
        A2NotHomed = 0x0005, // Advanced Assist is not homed
        PipetNotHomed = 0x0006, // Pipette is not homed
        WaitForInput = 0x0007, // Pipette is in pause mode after pressing "waitfor" action command
        ApplRunError = 0x0008, // Error occurred during the executing of the pipetting program

        // Pipette Status when pipetting program is running
        WaitForInputLld = 0x0009, // occurs during lld operations
        TipManagement = 0x000A, // Pipette is waiting for entering tip management
        AbortProgram = 0x000B, // Pipette is waiting for Abort after error occurrence

        WaitForInputNoModule = 0x000C, // no or wrong module in pipetting deck position
        WaitForInputTemperatureOutOfRange = 0x000D, // target temperature for connected module is not in range.
        WaitForInputTemperatureNotReached = 0x000E, // target temperature for connected module is outside the accepted range

        Exit = 0x0063,
    }



    /// <summary>
    /// Pipette type definition.
    /// </summary>
    public enum PipetteType : byte {
        GenericPipette = 0x00,
        SingleChannel = 0x01,
        MultiChannel = 0x02,
        Voyager = 0x03
    }

    /// <summary>
    /// Pipette model number definition.
    /// </summary>
    public enum PipetteModelNumber : byte {
        /// <summary>
        /// Uses 0xFF rather than 0, because 0x00 is already the first real model.
        /// </summary>
        MODEL_NOPIPETTE = 0xFF,         // Ohne Pipette
        MODEL_SINGLE_CHANNEL_12_5 = 0x00,
        MODEL_MULTI_CHANNEL_8CH_12_5 = 0x01,
        MODEL_MULTI_CHANNEL_12CH_12_5 = 0x02,
        MODEL_MULTI_CHANNEL_16CH_12_5 = 0x03,
        MODEL_VOYAGER_8CH_12_5 = 0x04,
        MODEL_VOYAGER_12CH_12_5 = 0x05,

        MODEL_SINGLE_CHANNEL_50 = 0x06,
        MODEL_MULTI_CHANNEL_8CH_50 = 0x07,
        MODEL_MULTI_CHANNEL_12CH_50 = 0x08,
        MODEL_MULTI_CHANNEL_16CH_50 = 0x09,
        MODEL_VOYAGER_8CH_50 = 0x0A,
        MODEL_VOYAGER_12CH_50 = 0x0B,

        MODEL_SINGLE_CHANNEL_125 = 0x0C,
        MODEL_MULTI_CHANNEL_8CH_125 = 0x0D,
        MODEL_MULTI_CHANNEL_12CH_125 = 0x0E,
        MODEL_MULTI_CHANNEL_16CH_125 = 0x0F,
        MODEL_VOYAGER_8CH_125 = 0x10,
        MODEL_VOYAGER_12CH_125 = 0x11,

        MODEL_SINGLE_CHANNEL_300 = 0x12,
        MODEL_MULTI_CHANNEL_8CH_300 = 0x13,
        MODEL_MULTI_CHANNEL_12CH_300 = 0x14,
        MODEL_VOYAGER_4CH_300 = 0x15,
        MODEL_VOYAGER_6CH_300 = 0x16,
        MODEL_VOYAGER_8CH_300 = 0x17,

        MODEL_SINGLE_CHANNEL_1250 = 0x18,
        MODEL_MULTI_CHANNEL_8CH_1250 = 0x19,
        MODEL_MULTI_CHANNEL_12CH_1250 = 0x1A,
        MODEL_VOYAGER_4CH_1250 = 0x1B,
        MODEL_VOYAGER_6CH_1250 = 0x1C,
        MODEL_VOYAGER_8CH_1250 = 0x1D,

        MODEL_SINGLE_CHANNEL_5000 = 0x1E,

        /// <summary>
        /// These two models have no matching ModuleType value.
        /// </summary>
        MODEL_VOYAGER_SC_20 = 0x1F,
        MODEL_VOYAGER_SC_125 = 0x20

    }

    /// <summary>
    /// Pipette Type Id definition.
    /// </summary>
    public enum ViafloType : byte {
        None = 0x00,
        Viaflo96 = 0x01,
        Viaflo384 = 0x02
    }

    /// <summary>
    /// Viaflo Volume Id definition.
    /// </summary>
    public enum Viaflo96_384VolumeId : ushort {
        /// <summary>
        /// There is no value 0x0005, so _50 is 0x0006.
        /// </summary>
        NoViaflo96_384 = 0x0000,
        _12_5 = 0x0001,
        _125 = 0x0002,
        _300 = 0x0003,
        _1250 = 0x0004,
        _50 = 0x0006
    }

    /// <summary>
    /// Viaflo 96/384 program mode definition.
    /// </summary>
    public enum Viaflo96_384ProgramMode : byte {
        NoViaflo96_384 = 0x00,
        Manual = 0x01,
        Automatic = 0x02
    }

    /// <summary>
    /// External module id identification.
    /// </summary>
    public enum ConnectedExternalModule : byte {
        None = 0x00,
        Mag96 = 0x01,
        HeatMag = 0x02,
        BioShake3000T = 0x03,
        BioShake3000 = 0x04,
        ColdPlate = 0x05
    }

    /// <summary>
    /// Error code difinition.
    /// </summary>
    public enum ErrorCodes : ushort {
        /// <summary>
        /// 0x0064 is 100, 0x0065 is 101 and 0x0072 is 114.
        /// </summary>
        UnknownCommand = 0x0064,
        ValueOutsideRange = 0x0065,
        CommandNotSupportedInThisMode = 0x0072
    }

    /// <summary>
    /// Custom program type definition.
    /// Flags to mark the type of program
    /// </summary>

    public enum CustomProgramType : byte {
        /// <summary>
        /// Despite the flag-style comments, the enum has no Flags attribute.
        /// </summary>
        Normal = 0x00,      // 0000 0000
        AssistEco = 0x01,   // 0000 0001
        AssistPlus = 0x02   // 0000 0010
    }

    /// <summary>
    /// Program type definition.
    /// </summary>
    public enum ProgramType : byte {
        VialabProgram = 0x00,
        CustomProgram = 0x01
    }

    /// <summary>
    /// Custom program step type definition.
    /// </summary>
    public enum CustomProgramStepType : byte {
        None = 0x00,
        Aspirate = 0x01,
        Dispense = 0x02,
        Mix = 0x03,
        Purge = 0x04,
        /// <summary>
        /// There is no value 0x05, and 0x08 to 0x0A and 0x12 are skipped as well.
        /// </summary>
        VoyagerMoveTips = 0x06,
        PromptPause = 0x07,
        MoveX_Z = 0x0B,
        MoveX = 0x0C,
        MoveZ = 0x0D,
        BlowOut = 0x0E,
        BlowIn = 0x0F,
        Delay = 0x10,
        SetZHeight = 0x11,
        Loop = 0x13,
        TipChange = 0x14,
        TipAlign2Strength = 0x15,
        Call = 0x16,
        TipLoad = 0x17,
        TipEject = 0x18,
        MoveY = 0x19,
        DispenseNBO = 0x1A,
        MixNBO = 0x1B,
        Beep = 0x1C,
        Timer = 0x1D,
        PipettingHeight = 0x1E
    }

    /// <summary>
    /// Call subtype definition for prompt pause.
    /// </summary>
    public enum PromptPauseSubtype : byte {
        None = 0x00,
        SgePauseManual = 0x01,
        SgePauseAuto = 0x02,
        Prompt = 0x03
    }

    /// <summary>
    /// Tip load position definition.
    /// </summary>
    public enum LabwareOrientation : byte {
        Landscape = 0x00,
        Portrait = 0x01,
        LandscapeFlipped = 0x02,
        PortraitFlipped = 0x03

    }

    /// <summary>
    /// Tip box orientation definition.
    /// </summary>
    public enum TipBoxOrientation : byte {
        Landscape = 0x00,
        Portrait = 0x01
    }

    /// <summary>
    /// Deck layout definition.
    /// </summary>
    public enum DeckLayout : byte {
        Deck3Position = 0x00,
        Deck4Position = 0x01
    }

    /// <summary>
    /// Tip type definition.
    /// </summary>
    public enum TipType : byte {
        Standard = 0x00,
        Long = 0x01,
        Short = 0x02
    }

    /// Tip status definition.
    public enum TipStatus : byte {
        NoTipLoaded = 0x00,
        TipLoaded = 0x01,
        TipLoadedAndVolumeAspired = 0x02
    }


    /// <summary>
    /// Tip eject position definition.
    /// </summary>
    public enum EjectPosition : byte {
        Ledge = 0x00,
        Center = 0x01
    }

    /// <summary>
    /// Functional enum.
    /// Go home position definition.
    /// </summary>
    public enum GotoHomePosition : byte {
        DontGoHome = 0x00,
        GoHome = 0x01
    }

    /// <summary>
    /// Skip delay definition.
    /// </summary>
    public enum SkipDelay : byte {
        NotAllowed = 0x00,
        Allowed = 0x01
    }

    /// <summary>
    /// Tip ejection definition.
    /// </summary>
    public enum TipEjection : byte {
        DoNotThrow = 0x00,
        Throw = 0x01
    }

    /// <summary>
    /// Action type difinition.
    /// </summary>

    public enum ActionType : byte {
        /// <summary>
        /// The gap runs from 0x06 to 0x09, and StartProgram begins again at 0x0a.
        /// </summary>
        None = 0x00,
        InitPipette = 0x01,
        InitAssistPlus = 0x02,
        EjectTips = 0x03,
        Purge = 0x04,
        MoveToPosition = 0x05,
        StartProgram = 0x0a,
        ExitApiMode = 0x0b,
        ErrorRecovery = 0x0c
    }

    /// <summary>
    /// Lld recovery definition.
    /// </summary>
    public enum LldRecovery {
        None = 0x00,
        Retry = 0x01,
        SetHeight = 0x02,
        GotoSbo = 0x03
    }


    /// <summary>
    /// Done tip type definition.
    /// </summary>
    public enum DoneTipType : byte {
        MainTip = 0x00,
        SubTip = 0x01
    }


    /// <summary>
    /// Step type definition.
    /// </summary>
    public enum StepType : byte {
        Transfer = 0x00,
        RepeatDispense = 0x01,
        SerialDilution = 0x02,
        MultiAspiration = 0x03,
        Mix = 0x04,
        /// <summary>
        /// There is no value 0x05.
        /// </summary>
        Delay = 0x06,
        Message = 0x07,
        /// <summary>
        /// FillVolumes and FillLabware share 0x08, so converting 0x08 back to a name can give
        /// either one.
        /// </summary>
        FillVolumes = 0x08,
        FillLabware = 0x08,
        AuxPort = 0x09,
        LabwareChange = 0x0A,
        Normalization = 0x0B,
        HitPicking = 0x0C,
        MasterMix = 0x0D,
        /// <summary>
        /// After Worklist (0x11) the values jump to 0x13.
        /// </summary>
        Worklist = 0x11,

        Temperature = 0x13,
        Shaker = 0x14,
        Magnet = 0x15,

        Undefined = 0xff
    }

    /// <summary>
    /// Run action type definition.
    /// This command is used to set / reset the actually blocking action for pipetting program execution.
    /// </summary>
    public enum RunActionType : byte {
        None = 0x00,
        Pause = 0x01,
        Continue = 0x02,
        Abort = 0x03,
        Retry = 0x04,
        LldRecovery = 0x05
    }

    /// <summary>
    /// Write converter. Flasgs definition.
    /// </summary>
    [Flags]
    public enum RGBLeds : int {
        /// <summary>
        /// The colours combine as bits. For example, Red | Blue = 5.
        /// </summary>
        None = 0,
        Red = 1,
        Green = 2,
        Blue = 4
    }

    /// <summary>
    /// Write converter. Flags definition.
    /// </summary>
    [Flags]
    public enum WhiteLeds : int {
        None = 0,
        MagneticHome = 1,
        MagneticLow = 2,
        MagneticHigh = 4,
        TemperatureRt = 8,
        Temperature1 = 16,
        Temperature2 = 32,
        Temperature3 = 64,
        /// <summary>
        /// Every bit of a byte is used, so all eight flags together give 255.
        /// </summary>
        OnOff = 128
    }

    /// <summary>
    /// Write converter. Flags definition.
    /// </summary>
    [Flags]
    public enum Buttons : int {
        /// <summary>
        /// Has no zero member, unlike RGBLeds and WhiteLeds.
        /// </summary>
        Position = 1,
        TempControl = 2,
        OnOff = 4
    }

    /// <summary>
    /// Logical position for led enum.
    /// </summary>
    public enum LogicalPositionForLed : int {
        Home = 0,
        Low = 1,
        High = 2
    }

    /// <summary>
    /// Activation state enum.
    /// </summary>
    public enum ActivationState : int {
        Inactive = 0,
        Active = 1
    }

    /// <summary>
    /// Property parameter enum.
    /// </summary>
    public enum PropertyIdentifier : int {
        /// <summary>
        /// These numbers match PropertiesIdentificator in the V18 frames, which are ushort values
        /// there.
        /// </summary>
        Unknown = 0x000,
        TemperatureState = 0x001,
        TargetTemperature = 0x002,
        ActualTemperature = 0x003,
        ShakerState = 0x004,
        TargetSpeedShake = 0x005,
        ActualSpeedShake = 0x006,
        RemainingTimeShaker = 0x007,
        MagnetState = 0x008,
        TargetPositionMagnet = 0x009,
        ActualPositionMagnet = 0x00a,
    }

    /// <summary>
    /// Fan speed enum.
    /// As a number of values according to the number of ixverented fans.
    /// </summary>
    [Flags]
    public enum FanSpeed : int {
        /// <summary>
        /// Each set bit means that fan's speed was the same as or higher than expected. For
        /// example, 0b0101 covers fans 1 and 3.
        /// </summary>
        Fan1SameOrHigherThanExpected = 1,
        Fan2SameOrHigherThanExpected = 2,
        Fan3SameOrHigherThanExpected = 4,
        Fan4SameOrHigherThanExpected = 8
    }

    /// <summary>
    /// Motor state enum.
    /// </summary>
    public enum MotorState : int {
        /// <summary>
        /// No firmware state carries this value yet.
        /// </summary>
        Initializing = -1,
        NotInitialized = 0,
        Initialized = 1,
        Moving = 2,
        TargetPosition = 3,
        /// <summary>
        /// Error is 100, matching 0x64 in the V18 frames enum.
        /// </summary>
        Error = 100,
        /// <summary>
        /// Not a state: stands for a stored state that names no member.
        /// </summary>
        NA = 0xFF
    }

    /// <summary>
    /// Heater state enum.
    /// </summary>
    public enum HeaterState : int {
        /// <summary>
        /// No firmware state carries this value yet.
        /// </summary>
        Initializing = -1,
        NotInitialized = 0,
        Initialized = 1,
        TargetTemperatureReached = 2,
        TargetTemperatureNotReachedHeatingOperation = 3,
        TargetTemperatureNotReachedCoolingOperation = 4,
        Error = 100,
        NA = 0xFF
    }

    /// <summary>
    /// File access mode enum.
    /// </summary>
    public enum FileAccessMode : int {
        Open_Write = 0,
        Open_Read = 1,
        Write = 2,
        Read = 3,
        Close = 4
    }

    /// <summary>
    /// Persistent category enum.
    /// </summary>
    [Flags]
    public enum PersistentCategory : int {
        /// <summary>
        /// The flags combine, so several categories can be saved in one request. For example, 0x01
        /// | 0x04 = 0x05.
        /// </summary>
        setHmiDefaults = 0x01,
        setFactorySettings = 0x02,
        setBluetoothName = 0x04,
        getCycleCountervalue = 0x08,
        setCalibrationParameter = 0x10
    }
}
