/*
 * Collects the identity and version details returned by the info query and prints them all on one
 * line after the base text. The constructor starts every string property empty and every Version
 * property at a fresh Version, so a freshly built command never holds null in those fields.
 */
using System;

namespace DorteNex.L3_Transport.VialinkProtocol.Commands
{
    public class GetInfoCommand : L3_Transport.Command.AbstractCommand
    {
        public string Owner { get; set; }
        public string Serial { get; set; }
        public Version FirmwareVersion { get; set; }
        public Version BootloaderVersion { get; set; }
        public byte Channels { get; set; }
        public FirmwareType Firmware { get; set; }
        public decimal Volume { get; set; }
        public TipType Tip { get; set; }
        public string Model { get; set; }
        public PipetteType Type { get; set; }
        public string HardwareVersion { get; set; }
        public Version MinimalVialinkVersion { get; set; }
        public ViafloType ViafloType { get; set; }

        public WriteProtect Protection { get; set; }

        public Version BaseunitFirmwareVersion { get; set; }
        public bool ConnectedOverAssist { get; set; }
        public byte AssistVersionOverPipette { get; set; }
        public PipetteModelNumber PipetteModel { get; set; }
        public Version MinimalVialabVersion { get; set; }
        public ModuleType ModuleType { get; set; }
        public Version ProtocolVersion { get; set; }

        public GetInfoCommand()
        {
            Owner = string.Empty;
            Serial = string.Empty;
            Model = string.Empty;
            // A new Version() is 0.0, so any version the reply does not fill prints as 0.0 rather
            // than as blank.
            FirmwareVersion = new Version();
            BootloaderVersion = new Version();
            HardwareVersion = string.Empty;
            MinimalVialinkVersion = new Version();
            MinimalVialabVersion = new Version();
            BaseunitFirmwareVersion = new Version();
            ProtocolVersion = new Version();
        }
        public override string ToString()
        {
            // Some labels differ from property names: Firmware prints as FirmwareType, Tip as
            // TipType and Type as PipetteType. Search logs by the label, not the property. Each
            // field ends with a space, including the last.
            return $"{base.ToString()} -> " +
                $"Owner: {Owner} " +
                $"Serial: {Serial} " +
                $"FirmwareVersion: {FirmwareVersion} " +
                $"BootloaderVersion: {BootloaderVersion} " +
                $"Channels: {Channels} " +
                $"FirmwareType: {Firmware} " +
                $"Volume: {Volume} " +
                $"TipType: {Tip} " +
                $"Model: {Model} " +
                $"PipetteType: {Type} " +
                $"HardwareVersion: {HardwareVersion} " +
                $"MinimalVialinkVersion: {MinimalVialinkVersion} " +
                $"ViafloType: {ViafloType} " +
                $"Protection: {Protection} " +
                $"BaseunitFirmwareVersion: {BaseunitFirmwareVersion} " +
                $"ConnectedOverAssist: {ConnectedOverAssist} " +
                $"AssistVersionOverPipette: {AssistVersionOverPipette} " +
                $"PipetteModel: {PipetteModel} " +
                $"MinimalVialabVersion: {MinimalVialabVersion} " +
                $"ModuleType: {ModuleType} " +
                $"ProtocolVersion: {ProtocolVersion} ";
        }
    }
}
