using System;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames {
    /// <summary>
    /// An enumertion of message classes which are defined in the SerialProtocol as the msgClass.
    /// </summary>
    internal enum DataType : byte {
        /// <summary>
        /// A byte on the wire. The numbers match the public DataType, so values convert by cast.
        /// </summary>
        None = 0x00,
        Byte = 0x01,
        UInt16 = 0x02,
        Int16 = 0x03,
        UInt32 = 0x04,
        Int32 = 0x05,
        Array = 0x06,
        String = 0x07,

        Temp_10th = 0x08,
        Position_10th = 0x09,
        Speed_rpm = 0x0A,
        Time_s = 0x0B
    }

    /// <summary>
    /// Flags controlling the Write of LEDs.
    /// </summary>
    [Flags]
    internal enum RGBLeds : byte {
        /// <summary>
        /// There is no None member here, unlike the public RGBLeds.
        /// </summary>
        Red = 0x01,
        Green = 0x02,
        Blue = 0x04
    }

    /// <summary>
    /// Flags controlling the Write of LEDs.
    /// </summary>
    [Flags]
    internal enum WhiteLeds : byte {
        /// <summary>
        /// Fits in one byte, with one bit per LED.
        /// </summary>
        None = 0x00,
        MagneticHome = 0x01,
        MagneticLow = 0x02,
        MagneticHigh = 0x04,
        TemperatureRt = 0x08,
        Temperature1 = 0x10,
        Temperature2 = 0x20,
        Temperature3 = 0x40,
        OnOff = 0x80
    }

    /// <summary>
    /// Flags controlling the Write of LEDs.
    /// </summary>
    [Flags]
    internal enum Buttons : byte {
        Position = 0x01,
        TempControl = 0x02,
        OnOff = 0x04
    }

    /// <summary>
    /// An enumeration of writing methods which is included in the CL3_CM_WRITELED command.
    /// </summary>
    internal enum LogicalPositionForLed : byte {
        Home = 0x00,
        Low = 0x01,
        High = 0x02
    }

    internal enum ActivationState : byte {
        Inactive = 0x00,
        Active = 0x01
    }

    /// <summary>
    /// The two flags can be combined, so 0x03 initializes both.
    /// </summary>
    [Flags]
    internal enum InitializationType : byte {
        None = 0x00,
        InitializeMangets = 0x01,
        InitializeTempControl = 0x02
    }

    internal enum HmiLockState : byte {
        HmiUnlocked = 0x00,
        HmiLocked = 0x01
    }

    internal enum ServiceModeState : byte {
        Deactivated = 0x00,
        Activated = 0x01
    }

    /// <summary>
    /// An enumeration of fan speed states which is included in the CL3_CM_Response_FanSpeedCheck response.
    /// </summary>
    [Flags]
    internal enum FanSpeed : byte {
        /// <summary>
        /// The same bit layout as the public FanSpeed, but one byte wide.
        /// </summary>
        Fan1SameOrHigherThanExpected = 0x01,
        Fan2SameOrHigherThanExpected = 0x02,
        Fan3SameOrHigherThanExpected = 0x04,
        Fan4SameOrHigherThanExpected = 0x08
    }

    /// <summary>
    /// An enumeration of motor states which is included in the CL3_CM_Response_Properties response.
    /// </summary>
    internal enum MotorState : byte {
        NotInitialized = 0x00,
        Initialized = 0x01,
        Moving = 0x02,
        TargetPositionReached = 0x03,
        /// <summary>
        /// 0x64 is 100, the same as the public MotorState.Error.
        /// </summary>
        Error = 0x64
    }

    /// <summary>
    /// An enumeration of heater states which is included in the CL3_CM_Response_Properties response.
    /// </summary>
    internal enum HeaterState : byte {
        NotInitialized = 0x00,
        Initialized = 0x01,
        TargetTemperatureReached = 0x02,
        TargetTemperatureNotReachedHeatingOperation = 0x03,
        TargetTemperatureNotReachedCoolingOperation = 0x04,
        Error = 0x64
    }

    /// <summary>
    /// Persistent save actions assignment.
    /// </summary>
    [Flags]
    internal enum PersistentCategory : byte {
        SetHmiDefaults = 0x01,
        SetFactorySettings = 0x02,
        SetBluetoothName = 0x04,
        GetCycleCounterValue = 0x08,
        SetCalibrationParameter = 0x10
    }

    /// <summary>
    /// Bluetooth name transffered assignment definition.
    /// </summary>
    internal enum PropertyState : byte {
        None = 0x00,
        Success = 0x01,
        Unknown_Object = 0x02,
        NotAvailable = 0x03
    }

    /// <summary>
    /// Property parameter assignment.
    /// </summary>
    internal enum PropertiesIdentificator : ushort {
        None = 0x0000,
        TemperatureState = 0x0001,
        TargetTemperature = 0x0002,
        ActualTemperature = 0x0003,
        ShakerState = 0x0004,
        TargetSpeedShake = 0x0005,
        ActualSpeedShake = 0x0006,
        RemainingTimeShaker = 0x0007,
        MagnetState = 0x0008,
        TargetPositionMagnet = 0x0009,
        ActualPositionMagnet = 0x000a,
    }
}
