/*
 * Keeps a local cache of a mag module's state and turns method calls into protocol commands for
 * it. Each request method builds a command through CommandFactory, fills its fields when the
 * created object has the expected type, and hands it to ComDevice. Nothing is returned to the
 * caller. Results come back only through ComDevice's CommandReceivedEvent, whose handler copies
 * fields of responded commands into the matching properties, so a property changes only after a
 * response arrives. Stored commands can be replayed through the same handler with
 * InitializeInfoCommandData. Construction wires the event and log forwarding before it sends a
 * first status request.
 */
using DorteNex.L2_Device.Communication;
using DorteNex.L3_Transport;
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using DorteNex.L3_Transport.VialinkProtocol.Commands.ExternalModules;
using System;
using System.Linq;

namespace ZalleRex.L2_Device;

/// <summary>
/// Specialization for the mag module
/// </summary>
public class Mag : AbstractMag
{
    /// <summary>
    /// Transport shared by every request; its CommandReceivedEvent feeds the cached properties.
    /// Every method reaches it through ?., so if it is set to null, requests are dropped without
    /// error.
    /// </summary>
    public override MasterDevice ComDevice { get; set; }

    public override int StatusCode { get; set; }

    public override Version Firmware { get; set; }

    public override Version Bootloader { get; set; }

    public override string Owner { get; set; }

    public override string Hardware { get; set; }

    public override string Serial { get; set; }

    /// <summary>
    /// Filled from a GetInfo response with the text after the first underscore of the module type
    /// name, or null when that name has no underscore; it starts as an empty string.
    /// </summary>
    public override string ModuleType { get; set; }

    public override string FirmwareType { get; set; }

    public override Version ProtocolVersion { get; set; }

    public override ushort LowMagneticPosition { get; set; }

    public override ushort HighMagneticPosition { get; set; }

    public override ushort TemperatureThreshold1 { get; set; }

    public override ushort TemperatureThreshold2 { get; set; }

    public override ushort TemperatureThreshold3 { get; set; }

    public override ushort MaximalFanPower { get; set; }

    public override ushort ActualMagneticPosition { get; set; }

    public override ushort TargetMagneticPosition { get; set; }

    public override ushort TargetTemperature { get; set; }

    public override ushort FilteredSampleTemperature { get; set; }

    public override ushort SampleTemperature { get; set; }

    /// <summary>
    /// Enum name text of the motor state from the last status response; it starts as an empty
    /// string.
    /// </summary>
    public override string MotorState { get; set; }

    public override string HeaterState { get; set; }

    public override ushort SystemErrorCode { get; set; }

    public override string BluetoothName { get; set; }

    public override bool ServiceModeActive { get; set; }

    public override WhiteLeds WhiteLeds { get; set; }

    public override RGBLeds RGBLeds { get; set; }

    /// <summary>
    /// Derived from the motor state in the status response: false for NotInitialized and
    /// Initializing, true for any other value.
    /// </summary>
    public override bool MagnetsInitialized { get; set; }

    /// <summary>
    /// Same rule as MagnetsInitialized, applied to the heater state.
    /// </summary>
    public override bool TempControlInitialized { get; set; }

    public override ushort AbsolutePosition { get; set; }

    public override string LogicalPositionForLed { get; set; }

    public override Buttons ButtonState { get; set; }

    /// <summary>
    /// True only when the sensor response reports the home sensor as Active.
    /// </summary>
    public override bool IsHomeSensorStateActive { get; set; }

    public override ushort FanPWM { get; set; }

    public override ushort HeaterPWM { get; set; }

    public override string PersistentCategory { get; set; }

    public override bool HmiLockState { get; set; }

    public override FanSpeed FanSpeed { get; set; }

    public override uint CounterHeatingActivation { get; set; }

    public override uint CounterCoolingActivation { get; set; }

    public override uint TimeHeatingActivation { get; set; }

    public override uint TimeCoolingActivation { get; set; }

    public override uint CounterMotorActivation { get; set; }

    public override uint CounterPersistentSavings { get; set; }

    public override uint CounterErrors { get; set; }

    public override uint CounterOnOffButtonPresses { get; set; }

    public override uint CounterPositionButtonPresses { get; set; }

    public override uint CounterTemperatureButtonPresses { get; set; }

    public override uint CounterTotalOnTime { get; set; }

    public override short CalibrationParameterMagneticPosition { get; set; }

    /// <summary>
    /// Constructs and initializes a Mag
    /// </summary>
    /// <param name="portName">port name</param>
    public Mag(string portName)
    {
        // Creates its own MasterDevice for the named port using the Vialink V18 protocol.
        ComDevice = new MasterDevice(portName, Protocols.Vialink_V18);
        Initialize();
    }

    /// <summary>
    /// Constructs and initializes a Mag
    /// </summary>
    /// <param name="module">connectable module</param>
    public Mag(ConnectableModule module)
    {
        // Reuses the module's existing device instead of creating one. Each Mag built on it adds
        // its own handlers to that device's events, so every received command reaches all of them.
        ComDevice = module.ComDevice;
        Initialize();
    }

    #region Initialize

    /// <summary>
    /// Initializes a Mag
    /// </summary>
    protected void Initialize()
    {
        // Versions start as empty Version objects rather than null, so readers get a value before
        // the first GetInfo response arrives.
        Firmware = new Version();
        Bootloader = new Version();
        ProtocolVersion = new Version();
        // The subscriptions come before the status request at the end, so a response raised
        // through the event already finds this handler attached.
        ComDevice.CommandReceivedEvent += ComDevice_CommandReceivedEvent;
        // Log messages from the device are passed on unchanged through this object's
        // notifications, so listeners on the Mag also see transport logging.
        ComDevice.LogInfo += (sender, level, message) => NotifyLogInfo(sender, level, message);
        ComDevice.LogWarning += (sender, level, message) => NotifyLogWarning(sender, level, message);
        ComDevice.LogException += (sender, level, message) => NotifyLogException(sender, level, message);

        // Only these four strings get empty defaults; Hardware, Serial, Owner, FirmwareType,
        // HeaterState and PersistentCategory stay null until something sets them.
        ModuleType = string.Empty;
        MotorState = string.Empty;
        BluetoothName = string.Empty;
        LogicalPositionForLed = string.Empty;

        // Sends the first status request during construction. The status properties change only
        // once a responded GetStatusZalleRex command comes back through the handler.
        GetStatusZalleRex();
    }

    /// <summary>
    /// Handles all commands received
    /// </summary>
    /// <param name="sender">sender object</param>
    /// <param name="command">command</param>
    protected void ComDevice_CommandReceivedEvent(object sender, AbstractCommand command)
    {
        // Only commands in the Responsed state update the cached properties; sent, pending or
        // failed commands are ignored, so the properties keep their last received values.
        switch (command.State)
        {
            case AbstractCommand.CommandState.Responsed:
                // Type patterns pick the branch by the concrete command class. A responded command
                // of any other type matches no case and changes nothing.
                switch (command)
                {
                    case GetInfoCommand getInfoCommand:
                        Firmware = getInfoCommand.FirmwareVersion;
                        Hardware = getInfoCommand.HardwareVersion;
                        Serial = getInfoCommand.Serial;
                        Owner = getInfoCommand.Owner;
                        // Keeps only the second underscore-separated part of the enum name. A name
                        // like A_B gives B, while a name without an underscore gives null, because
                        // ElementAtOrDefault finds no element at index 1.
                        ModuleType = getInfoCommand.ModuleType.ToString().Split("_").ElementAtOrDefault(1);
                        Bootloader = getInfoCommand.BootloaderVersion;
                        // Holds the enum name text of the Firmware field, separate from the
                        // FirmwareVersion value stored in Firmware above.
                        FirmwareType = getInfoCommand.Firmware.ToString();
                        ProtocolVersion = getInfoCommand.ProtocolVersion;
                        break;
                    case GetStatusZalleRexCommand getStatusZalleRexCommand:
                        // The states are stored as enum name strings, while the two initialization
                        // flags below are computed from the raw enum values.
                        MotorState = getStatusZalleRexCommand.MotorState.ToString();
                        HeaterState = getStatusZalleRexCommand.HeaterState.ToString();
                        ActualMagneticPosition = getStatusZalleRexCommand.ActualMagneticPosition;
                        TargetMagneticPosition = getStatusZalleRexCommand.TargetMagneticPosition;
                        HmiLockState = getStatusZalleRexCommand.IsHMILocked;
                        LogicalPositionForLed = getStatusZalleRexCommand.LogicalPositionForLed.ToString();
                        SampleTemperature = getStatusZalleRexCommand.SampleTemperature;
                        TargetTemperature = getStatusZalleRexCommand.TargetTemperature;
                        SystemErrorCode = getStatusZalleRexCommand.SystemErrorCode;
                        // Example: a motor state of Initializing gives false; a state other than
                        // NotInitialized and Initializing gives true.
                        MagnetsInitialized = getStatusZalleRexCommand.MotorState != DorteNex.L3_Transport.VialinkProtocol.MotorState.NotInitialized && getStatusZalleRexCommand.MotorState != DorteNex.L3_Transport.VialinkProtocol.MotorState.Initializing;
                        // Same rule for the heater: false while NotInitialized or Initializing,
                        // otherwise true.
                        TempControlInitialized = getStatusZalleRexCommand.HeaterState != DorteNex.L3_Transport.VialinkProtocol.HeaterState.NotInitialized && getStatusZalleRexCommand.HeaterState != DorteNex.L3_Transport.VialinkProtocol.HeaterState.Initializing;
                        FilteredSampleTemperature = getStatusZalleRexCommand.FilteredSampleTemperature;
                        break;
                    case GetHmiDefaultsCommand getHmiDefaultsCommand:
                        // The three target temperatures of the defaults response are stored as
                        // TemperatureThreshold1 to 3 in the same order.
                        TemperatureThreshold1 = getHmiDefaultsCommand.TargetTemperature1;
                        TemperatureThreshold2 = getHmiDefaultsCommand.TargetTemperature2;
                        TemperatureThreshold3 = getHmiDefaultsCommand.TargetTemperature3;
                        HighMagneticPosition = getHmiDefaultsCommand.HighMagneticPosition;
                        LowMagneticPosition = getHmiDefaultsCommand.LowMagneticPosition;
                        MaximalFanPower = getHmiDefaultsCommand.MaximalFanPower;
                        break;
                    case GetBluetoothNameCommand getBluetoothNameCommand:
                        BluetoothName = getBluetoothNameCommand.BluetoothName;
                        break;
                    case GetSensorStateCommand getSensorStateCommand:
                        ButtonState = getSensorStateCommand.ButtonState;
                        // Reduced to a bool, so any HomeSensorState other than Active gives false.
                        IsHomeSensorStateActive = getSensorStateCommand.HomeSensorState == ActivationState.Active;
                        break;
                    case CheckFanSpeedCommand checkFanSpeedCommand:
                        // Holds whatever speed the responded check reports. The expected speed
                        // that was sent is not stored.
                        FanSpeed = checkFanSpeedCommand.FanSpeed;
                        break;
                    case GetCycleCounterValueCommand getCycleCounterValueCommand:
                        // All eleven counters are overwritten together from one response, so they
                        // always describe the same reading.
                        CounterHeatingActivation = getCycleCounterValueCommand.CounterHeatingActivation;
                        CounterCoolingActivation = getCycleCounterValueCommand.CounterCoolingActivation;
                        TimeHeatingActivation = getCycleCounterValueCommand.TimeHeatingActivation;
                        TimeCoolingActivation = getCycleCounterValueCommand.TimeCoolingActivation;
                        CounterMotorActivation = getCycleCounterValueCommand.CounterMotorActivation;
                        CounterPersistentSavings = getCycleCounterValueCommand.CounterPersistentSavings;
                        CounterErrors = getCycleCounterValueCommand.CounterErrors;
                        CounterOnOffButtonPresses = getCycleCounterValueCommand.CounterOnOffButtonPresses;
                        CounterPositionButtonPresses = getCycleCounterValueCommand.CounterPositionButtonPresses;
                        CounterTemperatureButtonPresses = getCycleCounterValueCommand.CounterTemperatureButtonPresses;
                        CounterTotalOnTime = getCycleCounterValueCommand.CounterTotalOnTime;
                        break;
                    case GetCalibrationParameterCommand getCalibrationParameterCommand:
                        CalibrationParameterMagneticPosition = getCalibrationParameterCommand.CalibrationParameterMagneticPosition;
                        break;
                }
                break;
        }
    }
    /// <summary>
    /// Fills Mag commmands with the reponse data. Used to fill the data which have been saved in deserialised objects
    /// </summary>
    /// <param name="command">objectassociatet with command</param>
    public override void InitializeInfoCommandData(AbstractCommand command)
    {
        // Replays a stored command through the same handler as live responses, so a deserialized
        // command must carry the Responsed state or nothing is applied.
        ComDevice_CommandReceivedEvent(this, command);
    }
    #endregion

    #region Serialization

    #region interface implementaton

    #region Commands

    /// <summary>
    /// Sets the service mode
    /// </summary>
    public override void SetServiceMode(bool serviceModeActive)
    {
        // Pattern shared by every request with parameters: create the command by its enum value,
        // cast it with as, fill the fields only if the cast succeeds, then send it. If the factory
        // returns another type, the command is still sent with its default fields. The command is
        // created before the null check on ComDevice.
        var abstractCommand = CommandFactory.CreateCommand(Command.SetServiceMode);
        var command = abstractCommand as SetServiceModeCommand;
        if (command != null)
        {
            command.Activate = serviceModeActive;
            // The same fixed code is sent both when activating and when deactivating; the caller
            // cannot choose it.
            command.ServiceModeCode = 0x7a0e;
        }

        // Returns as soon as the command is handed over; any result arrives later through the
        // event handler.
        ComDevice?.Send(abstractCommand);
    }

    /// <summary>
    /// Gets Hmi Defaults
    /// </summary>
    public override void GetHmiDefaults()
    {
        // With a null ComDevice the ?. skips the whole call, so CreateCommand is not even
        // evaluated. The response fills the thresholds, magnetic positions and maximal fan power.
        ComDevice?.Send(CommandFactory.CreateCommand(Command.GetHmiDefaults));
    }

    /// <summary>
    /// Gets the current info from the module
    /// </summary>
    public override void GetInfo()
    {
        // The response fills Firmware, Hardware, Serial, Owner, ModuleType, Bootloader,
        // FirmwareType and ProtocolVersion through the handler.
        ComDevice?.Send(CommandFactory.CreateCommand(Command.GetInfo));
    }

    /// <summary>
    /// Gets the actual status of the ZalleRex
    /// </summary>
    public override void GetStatusZalleRex()
    {
        // Initialize also sends this during construction; call it again to refresh the status
        // properties.
        ComDevice?.Send(CommandFactory.CreateCommand(Command.GetStatusZalleRex));
    }

    /// <summary>
    /// Save actual device configuration as Hmi defaults
    /// </summary>
    /// <param name="values">configuration</param>
    public override void SetHmiDefaults(HmiDefaults values)
    {
        var abstractCommand = CommandFactory.CreateCommand(Command.SetHmiDefaults);
        var command = abstractCommand as SetHmiDefaultsCommand;
        if (command != null)
        {
            // Only the two magnetic positions are copied from values. A null values argument
            // throws NullReferenceException here before anything is sent.
            command.LowMagneticPosition = values.LowMagneticPosition;
            command.HighMagneticPosition = values.HighMagneticPosition;
        }

        ComDevice?.Send(abstractCommand);
    }

    /// <summary>
    /// Save parameter persistently
    /// </summary>
    /// <param name="persistentCategory">Category to be saved</param>
    public override void SaveParameterPersistently(PersistentCategory persistentCategory)
    {
        var abstractCommand = CommandFactory.CreateCommand(Command.SaveParameterPersistently);
        var command = abstractCommand as SaveParameterPersistentlyCommand;
        if (command != null)
        {
            // The category selects what the module stores. Nothing in this class reads a result
            // for this command.
            command.SaveCategory = persistentCategory;
        }

        ComDevice?.Send(abstractCommand);
    }

    /// <summary>
    /// Sets the fan power and heater power
    /// </summary>
    public override void SetThermalActuator(ushort fanPWM, ushort heaterPWM)
    {
        var abstractCommand = CommandFactory.CreateCommand(Command.SetThermalActuators);
        var command = abstractCommand as SetThermalActuatorsCommand;
        if (command != null)
        {
            // Both PWM values travel in one command, so fan and heater are set together.
            command.FanPWM = fanPWM;
            command.HeaterPWM = heaterPWM;

        }
        ComDevice?.Send(abstractCommand);
    }

    /// <summary>
    /// Check the fan speed and compare it with the actual fan speed.
    /// </summary>
    /// <param name="expectedFanSpeed">Value for the expected fan speed</param>
    public override void CheckFanSpeed(ushort expectedFanSpeed)
    {
        var abstractCommand = CommandFactory.CreateCommand(Command.CheckFanSpeed);
        var command = abstractCommand as CheckFanSpeedCommand;
        if (command != null)
        {
            // The expected speed travels with the request. The reported speed reaches FanSpeed
            // through the handler once the command is responded.
            command.ExpectedFanSpeed = expectedFanSpeed;
        }

        ComDevice?.Send(abstractCommand);
    }

    /// <summary>
    ///  Sets the LEDs with the values
    /// </summary>
    /// <param name="whiteLeds">status of the white leds</param>
    /// <param name="rgbLeds">status of the rgb leds</param>
    public override void SetLed(WhiteLeds whiteLeds, RGBLeds rgbLeds)
    {
        var abstractCommand = CommandFactory.CreateCommand(Command.SetLED);
        var command = abstractCommand as SetLEDCommand;
        if (command != null)
        {
            // Both LED groups are sent in a single command, so one group cannot be changed without
            // also sending a value for the other.
            command.WhiteLeds = whiteLeds;
            command.RGBLeds = rgbLeds;
        }

        ComDevice?.Send(abstractCommand);
    }

    /// <summary>
    /// Powers the device off
    /// </summary>
    public override void PowerOff()
    {
        // No field of this command is cached by the handler.
        ComDevice?.Send(CommandFactory.CreateCommand(Command.PowerOff));
    }

    /// <summary>
    /// Terminates the communication
    /// </summary>
    public override void TerminateCommunication()
    {
        // Like PowerOff, this is sent without parameters and no response data is cached.
        ComDevice?.Send(CommandFactory.CreateCommand(Command.TerminateCommunication));
    }

    /// <summary>
    /// Resets into bootloader
    /// </summary>
    public override void ResetIntoBootloader()
    {
        // No parameters and no cached response; with a null ComDevice nothing is created or sent.
        ComDevice?.Send(CommandFactory.CreateCommand(Command.ResetIntoBootloader));
    }

    /// <summary>
    /// Starts the motor or/and temperature initialization.
    /// </summary>
    /// <param name="initializeMagnets">starts initialization of the motor</param>
    /// <param name="initializeTempControl">starts initialization of the heater</param>
    public override void SetActionInitialize(bool initializeMagnets, bool initializeTempControl)
    {
        var abstractCommand = CommandFactory.CreateCommand(Command.SetActionInitialize);
        var command = abstractCommand as SetActionInitializeCommand;
        if (command != null)
        {
            // Either subsystem, or both, can be started. Progress shows up in MagnetsInitialized
            // and TempControlInitialized once later status responses arrive.
            command.InitializeMagnets = initializeMagnets;
            command.InitializeTempControl = initializeTempControl;
        }

        ComDevice?.Send(abstractCommand);
    }

    /// <summary>
    /// Starts movement
    /// </summary>
    /// <param name="absolutePosition">the target position of the motor</param>
    public override void SetActionMove(ushort absolutePosition)
    {
        var abstractCommand = CommandFactory.CreateCommand(Command.SetActionMove);
        var command = abstractCommand as SetActionMoveCommand;
        if (command != null)
        {
            // The target is absolute. ActualMagneticPosition and TargetMagneticPosition change
            // only through status responses, not through this call.
            command.AbsolutePosition = absolutePosition;
        }

        ComDevice?.Send(abstractCommand);
    }

    /// <summary>
    /// Starts temperatur control
    /// </summary>
    /// <param name="targetTemperature">the target temperature of the heater</param>
    /// <param name="maxFanPower">the maximum fan power which can be used to cool quickly</param>
    public override void SetActionTemperature(ushort targetTemperature, ushort maxFanPower)
    {
        var abstractCommand = CommandFactory.CreateCommand(Command.SetActionTemperature);
        var command = abstractCommand as SetActionTemperatureCommand;
        if (command != null)
        {
            // The target temperature and the fan limit go in one command, so each call must supply
            // both.
            command.TargetTemperature = targetTemperature;
            command.MaximalFanPower = maxFanPower;
        }

        ComDevice?.Send(abstractCommand);
    }

    /// <summary>
    /// Locks or unlocks the HMI
    /// </summary>
    /// <param name="IsLocked">lockstate</param>
    public override void SetHmiLockState(bool IsLocked)
    {
        var abstractCommand = CommandFactory.CreateCommand(Command.SetHmiLockState);
        var command = abstractCommand as SetHmiLockStateCommand;
        if (command != null)
        {
            // HmiLockState is not set here; it follows the lock flag of the next responded status
            // command.
            command.IsLocked = IsLocked;
        }

        ComDevice?.Send(abstractCommand);
    }

    /// <summary>
    /// Sets the Bluetooth name
    /// </summary>
    /// <param name="name">the new name</param>
    public override void SetBluetoothName(string name)
    {
        var abstractCommand = CommandFactory.CreateCommand(Command.SetBluetoothName);
        var command = abstractCommand as SetBluetoothNameCommand;
        if (command != null)
        {
            // The name is passed as given. BluetoothName refreshes only after a GetBluetoothName
            // request is responded.
            command.BluetoothName = name;
        }

        ComDevice?.Send(abstractCommand);
    }

    /// <summary>
    /// Gets the Bluetooth name of the module
    /// </summary>
    public override void GetBluetoothName()
    {
        // The responded command overwrites BluetoothName in the handler.
        ComDevice?.Send(CommandFactory.CreateCommand(Command.GetBluetoothName));
    }

    /// <summary>
    /// Gets the actual states of the buttons and the homesensor
    /// </summary>
    public override void GetSensorState()
    {
        // The response fills ButtonState and IsHomeSensorStateActive.
        ComDevice?.Send(CommandFactory.CreateCommand(Command.GetSensorState));
    }

    /// <summary>
    /// Gets the cycle counter values of the module
    /// </summary>
    public override void GetCycleCounterValue()
    {
        // The response overwrites all cycle counters and activation times at once.
        ComDevice?.Send(CommandFactory.CreateCommand(Command.GetCycleCounterValue));
    }

    /// <summary>
    /// Resets the error
    /// </summary>
    public override void ResetError()
    {
        // Sends the ErrorRecovery command. SystemErrorCode reflects the outcome only after a later
        // status response.
        ComDevice?.Send(CommandFactory.CreateCommand(Command.ErrorRecovery));
    }
    /// <summary>
    /// Sets necessary factory settings
    /// </summary>
    /// <param name="serial">the current serial of the module</param>
    /// <param name="moduleType">the current module type of the module</param>
    public override void SetFactorySettings(string serial, ModuleType moduleType)
    {
        var abstractCommand = CommandFactory.CreateCommand(Command.SetFactorySettings);
        var command = abstractCommand as SetFactorySettingsCommand;
        if (command != null)
        {
            // Serial and module type are always written together in one command.
            command.Serial = serial;
            command.ModuleType = moduleType;
        }

        ComDevice?.Send(abstractCommand);
    }

    /// <summary>
    /// Switches the Buzzer on or off
    /// </summary>
    /// <param name="isBuzzerOn">Buzer state</param>
    public override void SetBuzzer(bool isBuzzerOn)
    {
        var abstractCommand = CommandFactory.CreateCommand(Command.SetBuzzer);
        var command = abstractCommand as SetBuzzerCommand;
        if (command != null)
        {
            // The flag is sent as given; no buzzer state is cached in this class.
            command.IsBuzzerOn = isBuzzerOn;
        }

        ComDevice?.Send(abstractCommand);
    }

    /// <summary>
    /// Requests the magnetic position calibration value. The responded command sets
    /// CalibrationParameterMagneticPosition through the handler.
    /// </summary>
    public override void GetCalibrationParameter()
    {
        ComDevice?.Send(CommandFactory.CreateCommand(Command.GetCalibrationParameter));
    }

    /// <summary>
    /// Writes a signed calibration value for the magnetic position. The cached property changes
    /// only after GetCalibrationParameter reads the value back.
    /// </summary>
    public override void SetCalibrationParameter(short magneticPosition)
    {
        var abstractCommand = CommandFactory.CreateCommand(Command.SetCalibrationParameter);
        var command = abstractCommand as SetCalibrationParameterCommand;
        if (command != null)
        {
            command.CalibrationParameterMagneticPosition = magneticPosition;
        }

        ComDevice?.Send(abstractCommand);
    }
    #endregion

    #endregion  // interface

    #endregion // Serialization
}
