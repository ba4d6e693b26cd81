/*
 * Simulates the device side of a heat-and-magnet module. A SlaveDevice receives Vialink commands,
 * and its handler answers them from a ModuleFlash data store and from two simulation objects, a
 * magnet and a heater. The constructor connects the slave either to one end of an in-process
 * crossover cable, whose other end drives the inherited ComDevice, or directly to the named port.
 * PropertyChanged notifications from the magnet and heater rewrite MotorState and HeaterState as
 * enum names, which the status command parses back. Position and temperature readings come live
 * from the simulations, while most other commands copy values between the command, the flash store
 * and the inherited properties.
 */
namespace ZalleRex.L2_Device
{
    using DorteNex.L2_Device.Communication;
    using ZalleRex.L4_Driver.Simulation;
    using DorteNex.L3_Transport;
    using DorteNex.L3_Transport.Command;
    using DorteNex.L3_Transport.VialinkProtocol;
    using DorteNex.L3_Transport.VialinkProtocol.Commands;
    using DorteNex.L3_Transport.VialinkProtocol.Commands.ExternalModules;
    using ZallerexSimulationLogic;

    public class SimulatedHeatMag : HeatMag
    {
        /// <summary>
        /// Backing store for identity, HMI defaults, counters, calibration and error code. Several
        /// command cases write to it and to the matching inherited property in one statement.
        /// </summary>
        internal ModuleFlash DataContext { get; private set; }

        public SlaveDevice SlaveVialinkDevice { get; private set; }

        /// <summary>
        /// Source of the live magnet positions. Its PropertyChanged notification drives MotorState.
        /// </summary>
        protected ZallerexSimulationLogic.Magnet Magnet { get; set; }

        protected ZallerexSimulationLogic.Heater Heater { get; set; }

        /// <summary>
        /// Read live from the magnet simulation rather than from a stored value.
        /// </summary>
        public override ushort ActualMagneticPosition
        {
            get
            {
                return (ushort)this.Magnet.CurrentPosition;
            }
        }

        public override ushort TargetMagneticPosition
        {
            get
            {
                return (ushort)this.Magnet.TargetPosition;
            }
        }

        /// <summary>
        /// Only the getter is overridden, so a value assigned through the inherited setter, as the
        /// temperature command case does, is not what this returns. Reads always report the
        /// heater's setpoint.
        /// </summary>
        public override ushort TargetTemperature
        {
            get
            {
                return (ushort)this.Heater.TemperatureSetpoint;
            }
        }

        /// <summary>
        /// The cast truncates, so 36.6 degrees reads 36 here, while the status command, which uses
        /// Convert.ToUInt16, reports 37.
        /// </summary>
        public override ushort SampleTemperature
        {
            get
            {
                return (ushort)this.Heater.CurrentTemperature;
            }
        }

        /// <summary>
        /// Twice the current temperature, truncated: 36.6 gives 73.2 and reads 73.
        /// </summary>
        public override ushort FilteredSampleTemperature
        {
            get
            {
                return (ushort)(this.Heater.CurrentTemperature * 2);
            }
        }

        public SimulatedHeatMag(string portName, bool isDevGUISimulation)
            : base(portName)
        {
            // The base constructor may leave ComDevice null, so the subscription is guarded.
            if (this.ComDevice is not null)
            {
                this.ComDevice.CommandReceivedEvent += this.ComDevice_CommandReceivedEvent;
            }

            //// Simulations logic initialization
            this.Magnet = new ZallerexSimulationLogic.Magnet();
            // Handlers are attached right after each simulation is created, so every later change
            // updates MotorState or HeaterState.
            this.Magnet.PropertyChanged += this.Magnet_PropertyChanged;
            this.Heater = new ZallerexSimulationLogic.Heater();
            this.Heater.PropertyChanged += this.Heater_PropertyChanged;

            // The slave side speaks Vialink V18 and is bound to the same port name the base was
            // given.
            this.SlaveVialinkDevice = new SlaveDevice(portName, Protocols.Vialink_V18);

            if (isDevGUISimulation)
            {
                // In GUI simulation the two endpoints of the cable connect ComDevice and the slave
                // in-process, so commands the master sends arrive at the slave handler without a
                // real port. If ComDevice is null, only the slave receives a driver.
                var connector = new CrossOverRs232Cable();

                this.ComDevice?.SetDriver(connector.MasterEndpoint);

                this.SlaveVialinkDevice.SetDriver(connector.SlaveEndpoint);
            }
            else
            {
                // Without the cable, the slave opens portName itself and serves commands arriving
                // there.
                this.SlaveVialinkDevice.Open();
            }

            this.SlaveVialinkDevice.CommandReceivedEvent += this.SlaveVialinkDevice_CommandReceivedEvent;

            // Get Data from persistent datatable!
            this.DataContext = new ModuleFlash(DorteNex.L3_Transport.VialinkProtocol.ModuleType.ZALLEREX_HEATMAG);
            // Motor and heater states are held as enum names. They keep these flash values until
            // the first PropertyChanged from the magnet or heater replaces them.
            this.MotorState = $"{this.DataContext.MotorState.ToString()}";
            this.HeaterState = $"{this.DataContext.HeaterState.ToString()}";
        }

        /// <summary>
        /// Every command is marked Responsed first. Only command types not listed here are turned into
        /// Errored (no answer) by the default case.
        /// </summary>
        private void SlaveVialinkDevice_CommandReceivedEvent(object sender, AbstractCommand command)
        {
            command.State = AbstractCommand.CommandState.Responsed;

            switch (command)
            {
                case GetInfoCommand getInfoCommand:
                    getInfoCommand.Owner = this.DataContext.Owner;
                    getInfoCommand.Serial = $"{this.DataContext.Serial}";
                    getInfoCommand.FirmwareVersion = this.DataContext.Firmware;
                    getInfoCommand.HardwareVersion = this.DataContext.Hardware;
                    getInfoCommand.ModuleType = this.DataContext.ModuleType;
                    getInfoCommand.BootloaderVersion = this.DataContext.Bootloader;
                    getInfoCommand.Model = this.DataContext.Model;
                    getInfoCommand.Type = this.DataContext.Type;
                    getInfoCommand.Channels = this.DataContext.Channels;
                    getInfoCommand.Firmware = this.DataContext.FirmwareType;
                    break;
                case GetStatusZalleRexCommand statusCommand:
                    // Positions and setpoint use casts. The sample and filtered temperatures go
                    // through Convert.ToUInt16, which rounds to nearest with halves to even and
                    // throws OverflowException outside 0 to 65535.
                    statusCommand.ActualMagneticPosition = (ushort)this.Magnet.CurrentPosition;
                    statusCommand.TargetMagneticPosition = (ushort)this.Magnet.TargetPosition;
                    statusCommand.IsHMILocked = this.DataContext.IsHmiLocked;
                    statusCommand.TargetTemperature = (ushort)this.Heater.TemperatureSetpoint;
                    statusCommand.SampleTemperature = Convert.ToUInt16(this.Heater.CurrentTemperature);
                    statusCommand.LogicalPositionForLed = this.DataContext.LogicalPositionForLed;
                    // Enum.TryParse turns the stored name back into the enum. A string that names
                    // no member falls back to NA instead of failing the command.
                    statusCommand.MotorState = Enum.TryParse(this.MotorState, out DorteNex.L3_Transport.VialinkProtocol.MotorState motorStateResult) ? motorStateResult : DorteNex.L3_Transport.VialinkProtocol.MotorState.NA;
                    statusCommand.HeaterState = Enum.TryParse(this.HeaterState, out DorteNex.L3_Transport.VialinkProtocol.HeaterState heaterStateResult) ? heaterStateResult : DorteNex.L3_Transport.VialinkProtocol.HeaterState.NA;
                    statusCommand.SystemErrorCode = this.DataContext.SystemErrorCode;
                    statusCommand.FilteredSampleTemperature = Convert.ToUInt16(this.Heater.CurrentTemperature * 2);
                    break;
                case SaveParameterPersistentlyCommand persistentParameterCommand:
                    // Only the category name is recorded; nothing is written to DataContext here.
                    this.PersistentCategory = persistentParameterCommand.SaveCategory.ToString();
                    break;
                case SetActionInitializeCommand setActionInitializeCommand:
                    this.MagnetsInitialized = setActionInitializeCommand.InitializeMagnets;
                    this.TempControlInitialized = setActionInitializeCommand.InitializeTempControl;
                    break;
                case SetActionMoveCommand setActionMoveCommand:
                    // The ushort target is widened to double for the magnet. The move runs in the
                    // simulation, and MotorState follows through Magnet_PropertyChanged.
                    this.AbsolutePosition = setActionMoveCommand.AbsolutePosition;
                    this.SetPosition(setActionMoveCommand.AbsolutePosition);
                    break;
                case SetActionTemperatureCommand setActionTemperatureCommand:
                    // MaximalFanPower is stored but not passed on; only the target temperature
                    // reaches the heater.
                    this.TargetTemperature = setActionTemperatureCommand.TargetTemperature;
                    this.MaximalFanPower = setActionTemperatureCommand.MaximalFanPower;
                    this.SetTemperature(setActionTemperatureCommand.TargetTemperature);
                    break;
                case GetHmiDefaultsCommand getHmiDefaultsCommand:
                    getHmiDefaultsCommand.LowMagneticPosition = this.DataContext.LowMagneticPosition;
                    getHmiDefaultsCommand.HighMagneticPosition = this.DataContext.HighMagneticPosition;
                    getHmiDefaultsCommand.TargetTemperature1 = this.DataContext.TemperatureThreshold1;
                    getHmiDefaultsCommand.TargetTemperature2 = this.DataContext.TemperatureThreshold2;
                    getHmiDefaultsCommand.TargetTemperature3 = this.DataContext.TemperatureThreshold3;
                    // If the stored value exceeds 255, the cast keeps only the low byte, so 300 is
                    // sent as 44.
                    getHmiDefaultsCommand.MaximalFanPower = (byte)this.DataContext.MaximalFanPower;
                    break;
                case SetHmiDefaultsCommand setHmiDefaultsCommand:
                    // Zero in any field means leave that default unchanged, so this command cannot
                    // set a default to zero.
                    if (setHmiDefaultsCommand.LowMagneticPosition != 0)
                    {
                        this.DataContext.LowMagneticPosition = setHmiDefaultsCommand.LowMagneticPosition;
                    }

                    if (setHmiDefaultsCommand.HighMagneticPosition != 0)
                    {
                        this.DataContext.HighMagneticPosition = setHmiDefaultsCommand.HighMagneticPosition;
                    }

                    if (setHmiDefaultsCommand.TargetTemperature1 != 0)
                    {
                        this.DataContext.TemperatureThreshold1 = setHmiDefaultsCommand.TargetTemperature1;
                    }

                    if (setHmiDefaultsCommand.TargetTemperature2 != 0)
                    {
                        this.DataContext.TemperatureThreshold2 = setHmiDefaultsCommand.TargetTemperature2;
                    }

                    if (setHmiDefaultsCommand.TargetTemperature3 != 0)
                    {
                        this.DataContext.TemperatureThreshold3 = setHmiDefaultsCommand.TargetTemperature3;
                    }

                    if (setHmiDefaultsCommand.MaximalFanPower != 0)
                    {
                        this.DataContext.MaximalFanPower = setHmiDefaultsCommand.MaximalFanPower;
                    }

                    break;
                case SetHmiLockStateCommand setHmiLockStateCommand:
                    // The chained assignment writes the lock state to flash and to the inherited
                    // property together.
                    this.HmiLockState = this.DataContext.IsHmiLocked = setHmiLockStateCommand.IsLocked;
                    break;
                case GetBluetoothNameCommand getBluetoothNameCommand:
                    getBluetoothNameCommand.BluetoothName = this.DataContext.BluetoothName;
                    break;
                case SetBluetoothNameCommand setBluetoothNameCommand:
                    this.BluetoothName = this.DataContext.BluetoothName = setBluetoothNameCommand.BluetoothName;
                    break;
                case GetSensorStateCommand getSensorStateCommand:
                    // These answers are fixed and do not reflect any simulated button or home
                    // sensor.
                    getSensorStateCommand.ButtonState = Buttons.OnOff;
                    getSensorStateCommand.HomeSensorState = ActivationState.Active;
                    break;
                case SetServiceModeCommand setServiceModeCommand:
                    this.ServiceModeActive = setServiceModeCommand.Activate;
                    break;
                case SetFactorySettingsCommand fsCommand:
                    this.Serial = fsCommand.Serial;
                    // The stored serial is a number, so a serial with other characters stays in Serial alone.
                    if (uint.TryParse(fsCommand.Serial, out uint serial)) this.DataContext.Serial = serial;
                    // The assignment expression stores the enum in flash and its name in
                    // ModuleType in one step.
                    this.ModuleType = (this.DataContext.ModuleType = fsCommand.ModuleType).ToString();
                    break;
                case SetLEDCommand setLedCommand:
                    // LED and thermal actuator values are only stored on the properties and do not
                    // feed the heater simulation.
                    this.WhiteLeds = setLedCommand.WhiteLeds;
                    this.RGBLeds = setLedCommand.RGBLeds;
                    break;
                case SetThermalActuatorsCommand setThermalActuatorsCommand:
                    this.FanPWM = setThermalActuatorsCommand.FanPWM;
                    this.HeaterPWM = setThermalActuatorsCommand.HeaterPWM;
                    break;
                case CheckFanSpeedCommand checkFanSpeedCommand:
                    // Reports this result whatever expected speed the command carried.
                    checkFanSpeedCommand.FanSpeed = FanSpeed.Fan1SameOrHigherThanExpected;
                    break;
                case GetCycleCounterValueCommand getCycleCounterValueCommand:
                    // Counters are copied as they are from flash. Nothing in this handler
                    // increments them.
                    getCycleCounterValueCommand.CounterHeatingActivation = this.DataContext.CounterHeatingActivation;
                    getCycleCounterValueCommand.CounterCoolingActivation = this.DataContext.CounterCoolingActivation;
                    getCycleCounterValueCommand.TimeHeatingActivation = this.DataContext.TimeHeatingActivation;
                    getCycleCounterValueCommand.TimeCoolingActivation = this.DataContext.TimeCoolingActivation;
                    getCycleCounterValueCommand.CounterMotorActivation = this.DataContext.CounterMotorActivation;
                    getCycleCounterValueCommand.CounterPersistentSavings = this.DataContext.CounterPersistentSavings;
                    getCycleCounterValueCommand.CounterErrors = this.DataContext.CounterErrors;
                    getCycleCounterValueCommand.CounterOnOffButtonPresses = this.DataContext.CounterOnOffButtonPresses;
                    getCycleCounterValueCommand.CounterPositionButtonPresses = this.DataContext.CounterPositionButtonPresses;
                    getCycleCounterValueCommand.CounterTemperatureButtonPresses = this.DataContext.CounterTemperatureButtonPresses;
                    getCycleCounterValueCommand.CounterTotalOnTime = this.DataContext.CounterTotalOnTime;
                    break;
                case GetCalibrationParameterCommand getCalibrationParameterCommand:
                    getCalibrationParameterCommand.CalibrationParameterMagneticPosition =
                        this.DataContext.CalibrationParameterMagneticPosition;
                    break;
                case SetCalibrationParameterCommand setCalibrationParameterCommand:
                    // The chained assignment keeps the flash value and the inherited property
                    // equal.
                    this.CalibrationParameterMagneticPosition = this.DataContext.CalibrationParameterMagneticPosition =
                        setCalibrationParameterCommand.CalibrationParameterMagneticPosition;
                    break;
                default: command.State = AbstractCommand.CommandState.Errored; break;
            }
        }

        /// <summary>
        /// Moving while the magnet has not reached its target, TargetPosition once the current and
        /// target positions are equal. The comparison is exact.
        /// </summary>
        private void Magnet_PropertyChanged(object sender)
        {
            if (this.Magnet.CurrentPosition != this.Magnet.TargetPosition)
            {
                this.MotorState = $"{DorteNex.L3_Transport.VialinkProtocol.MotorState.Moving.ToString()}";
            }
            else
            {
                this.MotorState = $"{DorteNex.L3_Transport.VialinkProtocol.MotorState.TargetPosition.ToString()}";
            }
        }

        /// <summary>
        /// Runs on each heater PropertyChanged and chooses one of three HeaterState names from the
        /// setpoint and current temperature.
        /// </summary>
        private void Heater_PropertyChanged(object sender)
        {
            // The current temperature is rounded before comparing, so 36.6 with a setpoint of 37
            // counts as TargetTemperatureReached. The heating and cooling branches compare the unrounded value.
            if (this.Heater.TemperatureSetpoint == Math.Round(this.Heater.CurrentTemperature))
            {
                this.HeaterState = $"{DorteNex.L3_Transport.VialinkProtocol.HeaterState.TargetTemperatureReached.ToString()}";
            }
            else if (this.Heater.TemperatureSetpoint > this.Heater.CurrentTemperature)
            {
                this.HeaterState = $"{DorteNex.L3_Transport.VialinkProtocol.HeaterState.TargetTemperatureNotReachedHeatingOperation.ToString()}";
            }
            else
            {
                this.HeaterState = $"{DorteNex.L3_Transport.VialinkProtocol.HeaterState.TargetTemperatureNotReachedCoolingOperation.ToString()}";
            }
        }

        /// <summary>
        /// Also used by the temperature command case. The resulting HeaterState change arrives
        /// through Heater_PropertyChanged.
        /// </summary>
        public void SetTemperature(double value)
        {
            this.Heater.SetTemperature(value);
        }

        /// <summary>
        /// Replaces the heater's limits with a new instance. Min and max are not checked against
        /// each other here.
        /// </summary>
        public void SetClipping(double min, double max)
        {
            this.Heater.Clipping = new Heater.Limits()
            {
                Min = min,
                Max = max
            };
        }

        /// <summary>
        /// Shared by the move command case and direct callers. The value is handed to the magnet
        /// unchanged.
        /// </summary>
        public void SetPosition(double value)
        {
            this.Magnet.SetPosition(value);
        }
    }
}
