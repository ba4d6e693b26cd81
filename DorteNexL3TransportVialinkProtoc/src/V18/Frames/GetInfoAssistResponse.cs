/*
 * Fills the reply frame for an assist info query from a GetInfoAssistCommand. It reuses the V16
 * response type but swaps in a body that also carries the connected external module. Only
 * FromCommand is overridden here, copying the serial, the firmware version bytes, the error number
 * and the module.
 */
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using DorteNex.Utils;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;

internal class GetInfoAssistPlusResponseBody: BinarySerializable
{
    public FixedText SerialNumber { get; set; }
    public byte FirmwareVersionMajor { get; set; }

    public byte FirmwareVersionMinor { get; set; }

    public byte FirmwareVersionPatch { get; set; }

    public byte ErrorNr { get; set; }

    public ConnectedExternalModule ConnectedExternalModule { get; set; }

    public GetInfoAssistPlusResponseBody()
    {
        SerialNumber = new FixedText(10);
    }
}

internal class GetInfoAssistResponse: DorteNex.L3_Transport.VialinkProtocol.V16.Frames.GetInfoAssistResponse
{
    public GetInfoAssistResponse()
    {
        Body = new GetInfoAssistPlusResponseBody();
    }
    
    /// <summary>
    /// Returns false and leaves the body untouched when the command is of another type or Body is
    /// not this body. Version parts are cast to byte, so a two-part version has Build -1, which is
    /// written as 255.
    /// </summary>
    public override bool FromCommand(AbstractCommand command)
    {
        var commandSpecific = command as GetInfoAssistCommand;
        if (commandSpecific != null)
        {
            var body = Body as GetInfoAssistPlusResponseBody;

            if (body != null)
            {
                body.SerialNumber.Value = commandSpecific.Serial;
                body.FirmwareVersionMajor = (byte) commandSpecific.FirmwareVersion.Major;
                body.FirmwareVersionMinor = (byte) commandSpecific.FirmwareVersion.Minor;
                body.FirmwareVersionPatch = (byte) commandSpecific.FirmwareVersion.Build;
                body.ErrorNr = commandSpecific.ErrorNumber;
                body.ConnectedExternalModule = commandSpecific.ConnectedExternalModule;
                return true;
            }
        }

        return false;
    }
}
