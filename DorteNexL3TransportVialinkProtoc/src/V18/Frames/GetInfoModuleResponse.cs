/*
 * Converts the module info reply frame to and from a GetInfoModuleCommand. The body holds a
 * ten-character serial, three firmware version bytes and a 16-bit error code. FromCommand flattens
 * the command's Version into bytes, and ToCommand rebuilds a three-part Version from them on a
 * fresh command from the factory.
 */
using System;
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using DorteNex.Utils;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;

internal class GetInfoModuleResponseBody: BinarySerializable
{
    public FixedText SerialNumber { get; set; }
    public byte MajorFirmwareVersion { get; set; }
    public byte MinorFirmwareVersion { get; set; }
    public byte BuildFirmwareVersion { get; set; }
    public ushort ErrorCode { get; set; }
    public GetInfoModuleResponseBody()
    {
        SerialNumber = new FixedText(10);
    }
}

internal class GetInfoModuleResponse: BaseResponse
{
    public GetInfoModuleResponse()
    {
        Body = new GetInfoModuleResponseBody();
    }
    
    /// <summary>
    /// Returns false with the body unchanged when the command is not a GetInfoModuleCommand. A
    /// version without a build part has Build -1, which is stored as 255, so 1.4 comes back from
    /// ToCommand as 1.4.255.
    /// </summary>
    public override bool FromCommand(AbstractCommand command)
    {
        var commandSpecific = command as GetInfoModuleCommand;
        if (commandSpecific != null)
        {
            var body = Body as GetInfoModuleResponseBody;

            if (body != null)
            {
                body.SerialNumber.Value = commandSpecific.SerialNumber;
                body.MajorFirmwareVersion = (byte) commandSpecific.FirmwareVersion.Major;
                body.MinorFirmwareVersion = (byte) commandSpecific.FirmwareVersion.Minor;
                body.BuildFirmwareVersion = (byte) commandSpecific.FirmwareVersion.Build;
                body.ErrorCode = (ushort) commandSpecific.ErrorCode;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// The command stays null on failure, which happens when the factory result is not a
    /// GetInfoModuleCommand or Body was replaced by another type.
    /// </summary>
    public override bool ToCommand(out AbstractCommand command)
    {
        command = null;
        var commandToTransform = CommandFactory.CreateCommand(DorteNex.L3_Transport.VialinkProtocol.Command.GetInfoModule) as GetInfoModuleCommand;

        if (commandToTransform != null)
        {

            var body = Body as GetInfoModuleResponseBody;

            if (body != null)
            {
                commandToTransform.SerialNumber = body.SerialNumber.Value;
                commandToTransform.FirmwareVersion = new Version(body.MajorFirmwareVersion, body.MinorFirmwareVersion, body.BuildFirmwareVersion);
                // The 16-bit error code of the body, which FromCommand writes.
                commandToTransform.ErrorCode = body.ErrorCode;
                command = commandToTransform;
                return true;
            }
        }


        return false;
    }
}
