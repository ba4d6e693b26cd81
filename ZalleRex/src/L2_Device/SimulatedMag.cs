/*
 * SimulatedMag stands in for a Mag device. It opens a Vialink V18 slave on the given port and
 * answers the commands that arrive there, using in-memory ModuleFlash data and a Magnet model, and
 * it mirrors what those commands set into the inherited Mag properties. In dev GUI mode a
 * CrossOverRs232Cable joins the base ComDevice to the slave, so the device's own outgoing traffic
 * loops back into this handler and no real port is opened. Move commands drive the Magnet, whose
 * PropertyChanged events rewrite MotorState as a string, and status replies parse that string
 * back.
 */
using System;
using DorteNex.L2_Device.Communication;
using DorteNex.L3_Transport;
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using DorteNex.L4_Driver;
using ZalleRex.L4_Driver.Simulation;
using ZallerexSimulationLogic;

namespace ZalleRex.L2_Device
{
    public class SimulatedMag : Mag
    {
        /// <summary>
        /// Simulated module storage, created in the constructor for module type ZALLEREX_MAG; Get
        /// commands read it and several Set commands write into it.
        /// </summary>
        internal ModuleFlash DataContext { get; private set; }

        /// <summary>
        /// Receives commands on portName; its CommandReceivedEvent is routed to
        /// SlaveVialinkDevice_CommandReceivedEvent.
        /// </summary>
        public SlaveDevice SlaveVialinkDevice
        {
            get; private set;
        }
        /// <summary>
        /// Position model behind the magnetic position properties and the status reply.
        /// </summary>
        protected Magnet Magnet { get; set; }

        #region My Properties

        /// <summary>
        /// Reads the magnet's current position, narrowed to ushort by the cast; GetStatus reports
        /// the same value.
        /// </summary>
        public override ushort ActualMagneticPosition
        {
            get => (ushort)this.Magnet.CurrentPosition;
        }

        public override ushort TargetMagneticPosition
        {
            get => (ushort)this.Magnet.TargetPosition;
        }

        #endregion


        public SimulatedMag(string portName, bool isDevGUISimulation)
            : base(portName)
        {
            // ComDevice can be null after base construction; in that case this subscription and
            // the SetDriver call below are both skipped.
            if (ComDevice != null)
            {
                this.ComDevice.CommandReceivedEvent += this.ComDevice_CommandReceivedEvent;
            }

            // Subscribing here means every later magnet change recomputes MotorState through
            // Magnet_PropertyChanged.
            this.Magnet = new Magnet();
            this.Magnet.PropertyChanged += this.Magnet_PropertyChanged;

            this.SlaveVialinkDevice = new SlaveDevice(portName, Protocols.Vialink_V18);

            // In dev GUI mode the master endpoint goes to ComDevice and the slave endpoint to
            // SlaveVialinkDevice, so the two talk over the crossover cable; otherwise the slave
            // opens the named port itself.
            if (isDevGUISimulation == true)
            {
                CrossOverRs232Cable rs232CrossOverDevice = new CrossOverRs232Cable();
                ComDevice?.SetDriver(rs232CrossOverDevice.MasterEndpoint);
                this.SlaveVialinkDevice.SetDriver(rs232CrossOverDevice.SlaveEndpoint);
            }
            else
            {
                this.SlaveVialinkDevice.Open();
            }

            this.SlaveVialinkDevice.CommandReceivedEvent += this.SlaveVialinkDevice_CommandReceivedEvent;

            this.DataContext = new ModuleFlash(DorteNex.L3_Transport.VialinkProtocol.ModuleType.ZALLEREX_MAG);
            // MotorState starts as the string name of the flash's stored motor state, the same
            // form that Magnet_PropertyChanged writes.
            this.MotorState = this.DataContext.MotorState.ToString();

        }
                
        /// <summary>
        /// Dispatches on the command's runtime type, and the first matching branch wins. Get
        /// commands are filled in place from DataContext or Magnet. Set commands copy their values
        /// into the inherited properties and, for some fields, into DataContext as well.
        /// </summary>
        private void SlaveVialinkDevice_CommandReceivedEvent(object sender, AbstractCommand command)
        {
            // Every command starts as Responsed; only the final else downgrades it to Errored, so
            // each handled branch needs no state assignment of its own.
            command.State = AbstractCommand.CommandState.Responsed;

            // System commands
            if (command is GetInfoCommand getInfoCommand)
            {
                getInfoCommand.Owner = this.DataContext.Owner;
                getInfoCommand.Serial = this.DataContext.Serial.ToString();
                getInfoCommand.FirmwareVersion = this.DataContext.Firmware;
                getInfoCommand.HardwareVersion = this.DataContext.Hardware;
                getInfoCommand.ModuleType = this.DataContext.ModuleType;
                getInfoCommand.BootloaderVersion = this.DataContext.Bootloader;
                getInfoCommand.Model = this.DataContext.Model;
                getInfoCommand.Type = this.DataContext.Type;
                getInfoCommand.Channels = this.DataContext.Channels;
                getInfoCommand.Firmware = this.DataContext.FirmwareType;
            }
            else if (command is GetStatusZalleRexCommand getStatusZalleRexCommand)
            {
                // The same ushort casts as the ActualMagneticPosition and TargetMagneticPosition
                // properties.
                getStatusZalleRexCommand.ActualMagneticPosition = (ushort)this.Magnet.CurrentPosition;
                getStatusZalleRexCommand.TargetMagneticPosition = (ushort)this.Magnet.TargetPosition;
                getStatusZalleRexCommand.IsHMILocked = this.DataContext.IsHmiLocked;
                getStatusZalleRexCommand.TargetTemperature = this.DataContext.TargetTemperature;
                getStatusZalleRexCommand.SampleTemperature = this.DataContext.SampleTemperature;
                getStatusZalleRexCommand.LogicalPositionForLed = this.DataContext.LogicalPositionForLed;
                // MotorState is held as a string, so it is parsed back here; a value that is not a
                // MotorState name reports NA instead of throwing.
                getStatusZalleRexCommand.MotorState = Enum.TryParse(this.MotorState, out MotorState motorState) ? motorState : DorteNex.L3_Transport.VialinkProtocol.MotorState.NA;
                getStatusZalleRexCommand.HeaterState = this.DataContext.HeaterState;
                getStatusZalleRexCommand.SystemErrorCode = this.DataContext.SystemErrorCode;
            }
            else if (command is SaveParameterPersistentlyCommand savePersistentlyCommand)
            {
                // Only the category's name is recorded; nothing is written to DataContext.
                this.PersistentCategory = savePersistentlyCommand.SaveCategory.ToString();
            }
            else if (command is SetActionInitializeCommand setActionInitializeCommand)
            {
                // The flags are stored as given; no magnet or temperature state is reset.
                this.MagnetsInitialized = setActionInitializeCommand.InitializeMagnets;
                this.TempControlInitialized = setActionInitializeCommand.InitializeTempControl;
            }
            else if (command is SetActionMoveCommand setActionMoveCommand)
            {
                // Records the requested position and hands it to the Magnet through SetPosition;
                // any change the magnet then raises updates MotorState.
                this.AbsolutePosition = setActionMoveCommand.AbsolutePosition;
                this.SetPosition(setActionMoveCommand.AbsolutePosition);
            }
            else if (command is SetActionTemperatureCommand setActionTemperatureCommand)
            {
                // Only the inherited property changes; GetStatus keeps reporting
                // DataContext.TargetTemperature.
                this.TargetTemperature = setActionTemperatureCommand.TargetTemperature;
            }
            // Zallerex commands
            else if (command is GetHmiDefaultsCommand getHmiDefaultsCommand)
            {
                getHmiDefaultsCommand.LowMagneticPosition = this.DataContext.LowMagneticPosition;
                getHmiDefaultsCommand.HighMagneticPosition = this.DataContext.HighMagneticPosition;
                getHmiDefaultsCommand.TargetTemperature1 = this.DataContext.TemperatureThreshold1;
                getHmiDefaultsCommand.TargetTemperature2 = this.DataContext.TemperatureThreshold2;
                getHmiDefaultsCommand.TargetTemperature3 = this.DataContext.TemperatureThreshold3;
            }
            else if (command is SetHmiDefaultsCommand setHmiDefaultsCommand)
            {
                // A zero field means "leave unchanged". For example, Low=0 and High=500 updates
                // only HighMagneticPosition, so this command can never store a zero.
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
            }
            else if (command is SetHmiLockStateCommand setHmiLockStateCommand)
            {
                // The chained assignment writes the flash value first and then copies the same
                // value into HmiLockState, which keeps GetStatus and the base property in step.
                this.HmiLockState = this.DataContext.IsHmiLocked = setHmiLockStateCommand.IsLocked;
            }
            else if (command is GetBluetoothNameCommand getBluetoothNameCommand)
            {
                getBluetoothNameCommand.BluetoothName = this.DataContext.BluetoothName;
            }
            else if (command is SetBluetoothNameCommand setBluetoothNameCommand)
            {
                // Stored in both places, so a later GetBluetoothName returns the new name.
                this.BluetoothName = this.DataContext.BluetoothName = setBluetoothNameCommand.BluetoothName;
            }
            else if (command is GetSensorStateCommand getSensorStateCommand)
            {
                // Just return that the button is pressed and the home sensor is active
                // so that we can test the behavior
                getSensorStateCommand.ButtonState = Buttons.OnOff;
                getSensorStateCommand.HomeSensorState = ActivationState.Active;
            }
            else if (command is SetServiceModeCommand setServiceModeCommand)
            {
                this.ServiceModeActive = setServiceModeCommand.Activate;
            }
            else if (command is SetFactorySettingsCommand setFactoryDataCommand)
            {
                // The raw serial string is kept as given.
                this.Serial = setFactoryDataCommand.Serial;
                // The stored serial is a number, so a serial with other characters stays in Serial alone.
                if (uint.TryParse(setFactoryDataCommand.Serial, out uint serial)) this.DataContext.Serial = serial;
                // The new type goes into DataContext, so GetInfo reports it, and its name goes
                // into the base ModuleType property.
                this.ModuleType = (this.DataContext.ModuleType = setFactoryDataCommand.ModuleType).ToString();
            }
            else if (command is SetLEDCommand setLedCommand)
            {
                // LED values are only mirrored to the base properties; no reply reads them back.
                this.WhiteLeds = setLedCommand.WhiteLeds;
                this.RGBLeds = setLedCommand.RGBLeds;
            }
            else if (command is SetThermalActuatorsCommand setThermalActuatorsCommand)
            {
                // PWM values are only recorded; they do not change the simulated temperatures.
                this.FanPWM = setThermalActuatorsCommand.FanPWM;
                this.HeaterPWM = setThermalActuatorsCommand.HeaterPWM;
            }
            else
            {
                // Any command type not matched above is marked Errored and otherwise left
                // untouched.
                command.State = AbstractCommand.CommandState.Errored;
            }
        }

        /// <summary>
        /// Any magnet property change recomputes the motor state: positions differing means Moving,
        /// equal means TargetPosition.
        /// </summary>
        private void Magnet_PropertyChanged(object sender)
        {
            if (this.Magnet.CurrentPosition != this.Magnet.TargetPosition)
            {
                this.MotorState = DorteNex.L3_Transport.VialinkProtocol.MotorState.Moving.ToString();
            }
            else
            {
                this.MotorState = DorteNex.L3_Transport.VialinkProtocol.MotorState.TargetPosition.ToString();
            }
        }

        /// <summary>
        /// Forwards to the Magnet; the move command calls this after recording AbsolutePosition.
        /// </summary>
        public void SetPosition(double value)
        {
            this.Magnet.SetPosition(value);
        }
    }
}
