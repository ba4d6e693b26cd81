/*
 * Describes the device information reply for this protocol level as a fixed-size record of text
 * fields, version numbers, flags and spare byte blocks. It also re-exposes the V17 info request
 * under this namespace, so the V18 factory's GetInfoRequest resolves to a V18 type.
 */
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using DorteNex.L3_Transport.VialinkProtocol.V17.Frames;
using DorteNex.Utils;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;


internal class GetInfoResponseBody : BinarySerializable // Prezentace response dat ze zarizeni
{
    /// <summary>
    /// The FixedText fields are created once with fixed lengths of 12, 10, 5 and 2. Their setters
    /// are private, so the objects cannot be replaced; only their contents change.
    /// </summary>
    public FixedText Owner { get; private set; } = new(length: 12);
    public FixedText SerialNumber { get; private set; } = new(length: 10);
    public byte FirmwareVersionMajor { get; set; }
    public byte FirmwareVersionMinor { get; set; }
    public byte BootloaderVersionMajor { get; set; }
    public byte BootloaderVersionMinor { get; set; }
    public FixedText Model { get; private set; } = new(length: 5);
    public byte Type { get; set; }
    public byte Channels { get; set; }
    public ModuleType ModuleType { get; set; }
    public byte FirmwarePatchVersion { get; set; }
    public byte ProtocolVersionMajor { get; set; }
    public byte ProtocolVersionMinor { get; set; }
    public byte ProtocolVersionPatch { get; set; }
    /// <summary>
    /// Spare1 and Spare2 start as zero-filled blocks of 30 and 22 bytes.
    /// </summary>
    public byte[] Spare1 { get; set; } = new byte[30];
    public ushort FirmwareType { get; set; }
    public byte[] Spare2 { get; set; } = new byte[22];
    public FixedText HardwareVersion { get; private set; } = new(length: 2);
    public ushort MinimalVialinkVersion { get; set; }
    public byte Spare3 { get; set; }
    public byte ViafloDeviceType { get; set; }
    public byte WriteProtect { get; set; }
    public byte BaseunitFirmwareMajor { get; set; }
    public byte BaseunitFirmwareMinor { get; set; }
    public byte ConnectedWithAssist { get; set; }
    public byte TipType { get; set; }
    public byte AssistVersionOverPipette { get; set; }
    public byte ModelNumber { get; set; }
    public ushort MinimalVialabVersion { get; set; }

}

/// <summary>
/// Adds nothing to the V17 request; only the type name under this namespace differs.
/// </summary>
internal class GetInfoRequest : L3_Transport.VialinkProtocol.V17.Frames.GetInfoRequest
{
}
