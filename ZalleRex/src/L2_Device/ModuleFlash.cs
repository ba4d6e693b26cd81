/*
 * Holds a module's flash contents as plain properties: identity and versions, live motor and
 * heater state, magnetic positions, temperature thresholds and usage counters. The constructor
 * fills every property with fixed sample values, and only the module type comes from the caller.
 * Equality is by value over all properties. The hash combines just the two magnetic position
 * limits, which equal instances always share, so equal instances hash alike.
 */
using DorteNex.L3_Transport.VialinkProtocol;
using System;
using UTILS;
using VIALINK = DorteNex.L3_Transport.VialinkProtocol;

namespace ZalleRex.L2_Device
{
    /// <summary>
    /// Flash memory of module
    /// </summary>
    internal class ModuleFlash : Serializable, IEquatable<ModuleFlash>
    {
        /// <summary>
        /// Each property below is a public get/set with no checks, so any value in the type's range
        /// can be stored, and equality reads all of them.
        /// </summary>
        public string Owner { get; set; }
        public Version Firmware { get; set; }
        public Version Bootloader { get; set; }
        public string Hardware { get; set; }
        public uint Serial { get; set; }
        public ModuleType ModuleType { get; set; }
        public string Model { get; set; }
        public VIALINK.PipetteType Type { get; set; }
        public byte Channels { get; set; }
        public VIALINK.FirmwareType FirmwareType { get; set; }
        public ushort ActualMagneticPosition { get; set; }
        public ushort TargetMagneticPosition { get; set; }
        public ushort TargetTemperature { get; set; }
        public ushort SampleTemperature { get; set; }
        public VIALINK.LogicalPositionForLed LogicalPositionForLed { get; set; }
        public bool IsHmiLocked { get; set; }
        public VIALINK.MotorState MotorState { get; set; }
        public VIALINK.HeaterState HeaterState { get; set; }
        public ushort SystemErrorCode { get; set; }
        public ushort FilteredSampleTemperature { get; set; }
        public ushort LowMagneticPosition { get; set; }
        public ushort HighMagneticPosition { get; set; }
        public ushort TemperatureThreshold1 { get; set; }
        public ushort TemperatureThreshold2 { get; set; }
        public ushort TemperatureThreshold3 { get; set; }
        public ushort MaximalFanPower { get; set; }
        public string BluetoothName { get; set; }
        public uint CounterHeatingActivation { get; set; }
        public uint CounterCoolingActivation { get; set; }
        public uint TimeHeatingActivation { get; set; }
        public uint TimeCoolingActivation { get; set; }
        public uint CounterMotorActivation { get; set; }
        public uint CounterPersistentSavings { get; set; }
        public uint CounterErrors { get; set; }
        public uint CounterOnOffButtonPresses { get; set; }
        public uint CounterPositionButtonPresses { get; set; }
        public uint CounterTemperatureButtonPresses { get; set; }
        public uint CounterTotalOnTime { get; set; }
        public short CalibrationParameterMagneticPosition { get; set; }

        /// <summary>
        /// Builds an instance where only ModuleType varies; two instances made with the same
        /// moduleType compare equal until one of them is changed.
        /// </summary>
        public ModuleFlash(ModuleType moduleType)
        {
            // The values below are fixed samples, not read from a device, so code that needs real
            // data must overwrite them after construction.
            Owner = "TestOwner";
            Firmware = new Version("1.2");
            Bootloader = new Version("1.3");
            Hardware = "00";
            Serial = 287454020;
            // The only value set from the caller, so instances differ by module type alone.
            ModuleType = moduleType;
            Model = "0";
            Type = VIALINK.PipetteType.GenericPipette;
            Channels = 0;
            FirmwareType = VIALINK.FirmwareType.Zallerex;
            BluetoothName = "SimBluetoothName";
            LowMagneticPosition = 1;
            HighMagneticPosition = 2;
            TemperatureThreshold1 = 370;
            TemperatureThreshold2 = 540;
            TemperatureThreshold3 = 650;
            MaximalFanPower = 30;
            ActualMagneticPosition = 10;
            TargetMagneticPosition = 11;
            IsHmiLocked = false;
            TargetTemperature = 15;
            SampleTemperature = 30;
            LogicalPositionForLed = VIALINK.LogicalPositionForLed.Low;
            MotorState = VIALINK.MotorState.Initialized;
            HeaterState = VIALINK.HeaterState.Initialized;
            SystemErrorCode = 0;
            FilteredSampleTemperature = 20;
            CounterHeatingActivation = 12;
            CounterCoolingActivation = 146;
            TimeHeatingActivation = 10;
            TimeCoolingActivation = 646;
            CounterMotorActivation = 489;
            CounterPersistentSavings = 198;
            CounterErrors = 561;
            CounterOnOffButtonPresses = 2;
            CounterPositionButtonPresses = 172;
            CounterTemperatureButtonPresses = 61;
            CounterTotalOnTime = 8;
            CalibrationParameterMagneticPosition = 16;
        }

        /// <summary>
        /// Compares field by field and is true only when other is non-null and every property
        /// matches.
        /// </summary>
        public bool Equals(ModuleFlash other)
        {
            // Starting from the null check makes a null argument return false without touching any
            // property.
            var r = other != null;
            if (other != null)
            {
                // Each line uses the non-short-circuit &=, so all comparisons run even after one
                // has failed; the result is the same as stopping early. Version and string use
                // their value-based == operators, so separate objects with the same contents count
                // as equal.
                r &= Firmware == other.Firmware;
                r &= Hardware == other.Hardware;
                r &= Serial == other.Serial;
                r &= ModuleType == other.ModuleType;
                r &= LowMagneticPosition == other.LowMagneticPosition;
                r &= HighMagneticPosition == other.HighMagneticPosition;
                r &= TemperatureThreshold1 == other.TemperatureThreshold1;
                r &= TemperatureThreshold2 == other.TemperatureThreshold2;
                r &= TemperatureThreshold3 == other.TemperatureThreshold3;
                r &= MaximalFanPower == other.MaximalFanPower;
                r &= Owner == other.Owner;
                // Bootloader is compared by value like Firmware, so new Version("1.3") built twice
                // still matches.
                r &= Bootloader == other.Bootloader;
                r &= Model == other.Model;
                r &= Type == other.Type;
                r &= Channels == other.Channels;
                r &= FirmwareType == other.FirmwareType;
                r &= BluetoothName == other.BluetoothName;
                r &= ActualMagneticPosition == other.ActualMagneticPosition;
                r &= TargetMagneticPosition == other.TargetMagneticPosition;
                r &= IsHmiLocked == other.IsHmiLocked;
                r &= TargetTemperature == other.TargetTemperature;
                r &= SampleTemperature == other.SampleTemperature;
                r &= LogicalPositionForLed == other.LogicalPositionForLed;
                r &= MotorState == other.MotorState;
                r &= HeaterState == other.HeaterState;
                r &= SystemErrorCode == other.SystemErrorCode;
                r &= FilteredSampleTemperature == other.FilteredSampleTemperature;
                r &= CounterHeatingActivation == other.CounterHeatingActivation;
                r &= CounterCoolingActivation == other.CounterCoolingActivation;
                r &= TimeHeatingActivation == other.TimeHeatingActivation;
                r &= TimeCoolingActivation == other.TimeCoolingActivation;
                r &= CounterMotorActivation == other.CounterMotorActivation;
                r &= CounterPersistentSavings == other.CounterPersistentSavings;
                r &= CounterErrors == other.CounterErrors;
                r &= CounterOnOffButtonPresses == other.CounterOnOffButtonPresses;
                r &= CounterPositionButtonPresses == other.CounterPositionButtonPresses;
                r &= CounterTemperatureButtonPresses == other.CounterTemperatureButtonPresses;
                r &= CounterTotalOnTime == other.CounterTotalOnTime;
                r &= CalibrationParameterMagneticPosition == other.CalibrationParameterMagneticPosition;
            }
            // Returns false for null, and otherwise true only if none of the comparisons above
            // failed.
            return r;
        }

        /// <summary>
        /// Sends any object through the typed overload; the as cast yields null for a
        /// non-ModuleFlash, which then returns false.
        /// </summary>
        public override bool Equals(object obj)
        {
            return Equals(obj as ModuleFlash);
        }

        /// <summary>
        /// Uses only LowMagneticPosition and HighMagneticPosition; since Equals also compares both,
        /// equal instances always get the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            // The two ushort values are widened to int before adding, so the sum cannot overflow:
            // at most 65535 + 65535 = 131070. With the constructor's defaults it gives 1 + 2 = 3,
            // and instances that differ only in other properties share that hash.
            return LowMagneticPosition + HighMagneticPosition;
        }
    }
}
