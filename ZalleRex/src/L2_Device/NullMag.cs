/*
 * Each overridden member here does nothing beyond plain storage. Every property is an
 * auto-property that keeps whatever was last assigned to it. Every method returns at once without
 * sending a command, calling ComDevice or changing a property. Code written against AbstractMag
 * can therefore run against this object with no module attached and get no effects and no
 * exceptions from these members.
 */
using DorteNex.L2_Device.Communication;
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol;
using DorteNex.L3_Transport.VialinkProtocol.Commands.ExternalModules;

namespace ZalleRex.L2_Device
{
    public class NullMag : AbstractMag
    {
        /// <summary>
        /// No device is attached by default. ComDevice reads null until a caller assigns one, and
        /// no member of this class uses it.
        /// </summary>
        public override MasterDevice ComDevice { get; set; }
        public override int StatusCode { get; set; }
        /// <summary>
        /// Reference-typed properties such as Firmware, Hardware and Serial start as null, numeric
        /// ones as zero and booleans as false. Readers see those defaults until something assigns a
        /// value.
        /// </summary>
        public override Version Firmware { get; set; }
        public override string Hardware { get; set; }
        public override string Serial { get; set; }
        public override string ModuleType { get; set; }
        public override Version Bootloader { get; set; }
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
        public override string MotorState { get; set; }
        public override ushort SystemErrorCode { get; set; }
        public override bool ServiceModeActive { get; set; }
        public override WhiteLeds WhiteLeds { get; set; }
        public override RGBLeds RGBLeds { get; set; }
        public override ushort FilteredSampleTemperature { get; set; }
        public override ushort SampleTemperature { get; set; }
        public override string HeaterState { get; set; }
        public override Buttons ButtonState { get; set; }
        public override bool IsHomeSensorStateActive { get; set; }
        public override bool HmiLockState { get; set; }
        public override FanSpeed FanSpeed { get; set; }
        public override bool MagnetsInitialized { get; set; }
        public override bool TempControlInitialized { get; set; }
        public override ushort AbsolutePosition { get; set; }
        public override string LogicalPositionForLed { get; set; }
        public override string BluetoothName { get; set; }
        public override ushort FanPWM { get; set; }
        public override ushort HeaterPWM { get; set; }
        public override string PersistentCategory { get; set; }
        public override string Owner { get; set; }
       
        /// <summary>
        /// The usage counters are plain storage as well. GetCycleCounterValue below leaves them at
        /// zero unless they are set directly.
        /// </summary>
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

        /// <summary>
        /// Signed, unlike the ushort positions above, so this calibration value can hold negative
        /// numbers.
        /// </summary>
        public override short CalibrationParameterMagneticPosition { get; set; }

        /// <summary>
        /// Leaves the passed command unchanged, so none of its fields are filled from this object.
        /// </summary>
        public override void InitializeInfoCommandData(AbstractCommand command)
        {
        }

        public override void SetServiceMode(bool serviceModeActive)
        {
        }

        public override void GetHmiDefaults()
        {
        }

        /// <summary>
        /// Queries such as GetInfo, GetStatusZalleRex and GetSensorState do not refresh any
        /// property. Values read afterwards are whatever was last assigned.
        /// </summary>
        public override void GetInfo()
        {
        }

        public override void GetStatusZalleRex()
        {
        }

        public override void SetHmiDefaults(HmiDefaults values)
        {
        }

        public override void SaveParameterPersistently(PersistentCategory persistentCategory)
        {
        }

        /// <summary>
        /// Setters like this one do not copy their arguments into FanPWM, HeaterPWM or the other
        /// matching properties.
        /// </summary>
        public override void SetThermalActuator(ushort fanPWM, ushort heaterPWM)
        {
        }

        public override void SetLed(WhiteLeds whiteLeds, RGBLeds rgbLeds)
        {
        }

        public override void PowerOff()
        {
        }

        /// <summary>
        /// Returns without effect, so sequences that call TerminateCommunication, PowerOff or
        /// ResetIntoBootloader finish with no device involved.
        /// </summary>
        public override void TerminateCommunication()
        {
        }

        public override void ResetIntoBootloader()
        {
        }

        public override void SetActionInitialize(bool initializeMagnets, bool initializeTempControl)
        {
        }

        public override void SetActionMove(ushort absolutePosition)
        {
        }

        public override void SetActionTemperature(ushort targetTemperature, ushort maxFanPower)
        {
        }

        public override void SetHmiLockState(bool IsLocked)
        {
        }

        public override void SetBluetoothName(string name)
        {
        }

        public override void GetBluetoothName()
        {
        }

        public override void GetSensorState()
        {
        }

        public override void ResetError()
        {
        }

        public override void SetFactorySettings(string serial, ModuleType moduleType)
        {
        }

        /// <summary>
        /// Leaves FanSpeed untouched, so it keeps its default or last assigned value whatever
        /// expected speed is passed.
        /// </summary>
        public override void CheckFanSpeed(ushort expectedFanSpeed)
        {
        }

        public override void SetBuzzer(bool isBuzzerOn)
        {
        }

        public override void GetCycleCounterValue()
        {
        }

        public override void GetCalibrationParameter()
        {
        }

        /// <summary>
        /// Does not update CalibrationParameterMagneticPosition, which changes only through its own
        /// setter.
        /// </summary>
        public override void SetCalibrationParameter(short magneticPosition)
        {
        }
    }
}
