/*
 * Converts the main device info reply frame to and from a GetInfoCommand. The constructor sets a
 * response header tagged with the GetInfo message type, and FromCommand copies the command's
 * sequence number into that header. Both directions map the same fields: Version values become
 * byte parts, enums become their numeric values, and the minimal Vialink and Vialab versions are
 * each packed into one 16-bit word with the major part in the high byte.
 */
using System;
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using DorteNex.L3_Transport.VialinkProtocol.V16.Frames;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;

internal class GetInfoResponse: BaseResponse
{
    public GetInfoResponse()
    {
        Header = new ResponseHeader();
        Body = new GetInfoResponseBody();
        Header.MsgType = (byte) MessageTypes.GetInfo;
    }
    /// <summary>
    /// The sequence number is written before the type check, so the header changes even when the
    /// method returns false. Version parts are narrowed to byte, and a Version built without a
    /// build part has Build -1, which is written as 255.
    /// </summary>
    public override bool FromCommand(AbstractCommand command)
    {
        Header.SequenceNumber = (ushort) command.SequenceNumber;

        var body = Body as GetInfoResponseBody;
        if (command is not GetInfoCommand commandSpecific) return false;

        body.Owner.Value = commandSpecific.Owner;
        body.SerialNumber.Value = commandSpecific.Serial;
        body.FirmwareVersionMajor = (byte) commandSpecific.FirmwareVersion.Major;
        body.FirmwareVersionMinor = (byte) commandSpecific.FirmwareVersion.Minor;
        body.FirmwarePatchVersion = (byte) commandSpecific.FirmwareVersion.Build;
        body.BootloaderVersionMajor = (byte) commandSpecific.BootloaderVersion.Major;
        body.BootloaderVersionMinor = (byte) commandSpecific.BootloaderVersion.Minor;
        body.Model.Value = commandSpecific.Model;
        body.Type = (byte) commandSpecific.Type;
        body.Channels = commandSpecific.Channels;
        body.ModuleType = commandSpecific.ModuleType;
        body.FirmwareType = (ushort) commandSpecific.Firmware;
        body.HardwareVersion.Value = commandSpecific.HardwareVersion;
        // Packs major into the high byte and minor into the low byte: 2.5 becomes 0x0205, or 517.
        // A minor above 255 would spill into the major byte.
        body.MinimalVialinkVersion = (ushort) ((commandSpecific.MinimalVialinkVersion.Major << 8) | commandSpecific.MinimalVialinkVersion.Minor);
        body.ViafloDeviceType = (byte) commandSpecific.ViafloType;
        body.WriteProtect = (byte) commandSpecific.Protection;
        body.BaseunitFirmwareMajor = (byte) commandSpecific.BaseunitFirmwareVersion.Major;
        body.BaseunitFirmwareMinor = (byte) commandSpecific.BaseunitFirmwareVersion.Minor;
        body.ConnectedWithAssist = (byte) (commandSpecific.ConnectedOverAssist ? 1 : 0);
        body.TipType = (byte) commandSpecific.Tip;
        body.AssistVersionOverPipette = commandSpecific.AssistVersionOverPipette;
        body.ModelNumber = (byte) commandSpecific.PipetteModel;
        body.MinimalVialabVersion = (ushort) ((commandSpecific.MinimalVialabVersion.Major <<8 ) | commandSpecific.MinimalVialabVersion.Minor);
        body.ProtocolVersionMajor = (byte) commandSpecific.ProtocolVersion.Major;
        body.ProtocolVersionMinor = (byte) commandSpecific.ProtocolVersion.Minor;
        body.ProtocolVersionPatch = (byte) commandSpecific.ProtocolVersion.Build;
        return true;

    }

    /// <summary>
    /// The factory receives this frame. The result is true whenever the factory returns any
    /// command, even one that is not a GetInfoCommand; in that case no fields are copied.
    /// </summary>
    public override bool ToCommand(out AbstractCommand command)
    {
        command = CommandFactory.CreateCommand(DorteNex.L3_Transport.VialinkProtocol.Command.GetInfo, this);

        if (command is GetInfoCommand commandSpecific)
        {
            var body = Body as GetInfoResponseBody;

            commandSpecific.Owner = body.Owner.Value;
            commandSpecific.Serial = body.SerialNumber.Value;
            commandSpecific.FirmwareVersion = new Version(body.FirmwareVersionMajor, body.FirmwareVersionMinor, body.FirmwarePatchVersion);
            // Only major and minor of the bootloader and base unit versions travel in the frame,
            // so those Versions are two-part.
            commandSpecific.BootloaderVersion = new Version(body.BootloaderVersionMajor, body.BootloaderVersionMinor);
            commandSpecific.Model = body.Model.Value;
            commandSpecific.Type = (PipetteType) body.Type;
            commandSpecific.Channels = body.Channels;
            commandSpecific.ModuleType = body.ModuleType;
            commandSpecific.Firmware = (FirmwareType) body.FirmwareType;
            commandSpecific.HardwareVersion = body.HardwareVersion.Value;
            // Unpacks the word that FromCommand built: 517 gives (517 & 0xFF00) >> 8 = 2 and 517 &
            // 0xFF = 5, so 2.5.
            commandSpecific.MinimalVialinkVersion = new Version((body.MinimalVialinkVersion & 0xFF00) >> 8, body.MinimalVialinkVersion & 0xFF);
            commandSpecific.MinimalVialabVersion = new Version((body.MinimalVialabVersion & 0xFF00) >> 8, body.MinimalVialabVersion & 0xFF);
            commandSpecific.ViafloType = (ViafloType) body.ViafloDeviceType;
            commandSpecific.Protection = (WriteProtect) body.WriteProtect;
            commandSpecific.BaseunitFirmwareVersion = new Version(body.BaseunitFirmwareMajor, body.BaseunitFirmwareMinor);
            // Only the value 1 reads as connected; any other byte reads as not connected.
            commandSpecific.ConnectedOverAssist = body.ConnectedWithAssist == 1 ;
            commandSpecific.Tip = (TipType) body.TipType;
            commandSpecific.AssistVersionOverPipette = body.AssistVersionOverPipette;
            commandSpecific.PipetteModel = (PipetteModelNumber) body.ModelNumber;
            commandSpecific.ProtocolVersion = new Version(body.ProtocolVersionMajor, body.ProtocolVersionMinor, body.ProtocolVersionPatch);
        }
        return command != null;
    }
}
