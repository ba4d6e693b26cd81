/*
 * Fills the pipette info reply frame from a GetInfoPipetteCommand. It extends the V16 response
 * with a body that adds a model number byte between the firmware version and the error number.
 * Only the command-to-frame direction is overridden here.
 */
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using DorteNex.Utils;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;

internal class GetInfoPipetteResponseBody: BinarySerializable
{
    public FixedText SerialNumber { get; set; }
    public byte FirmwareVersionMajor { get; set; }

    public byte FirmwareVersionMinor { get; set; }

    public byte FirmwareVersionPatch { get; set; }

    public byte ModelNumber { get; set; }

    public byte ErrorNr { get; set; }


    public GetInfoPipetteResponseBody()
    {
        SerialNumber = new FixedText(10);
    }
}
internal class GetInfoPipetteResponse: DorteNex.L3_Transport.VialinkProtocol.V16.Frames.GetInfoPipetteResponse
{
    public GetInfoPipetteResponse()
    {
        Body = new GetInfoPipetteResponseBody();    
    }
    /// <summary>
    /// Returns false without touching the body when the command has another type or Body is not
    /// this body. Each version part is narrowed to one byte, and a two-part version has Build -1,
    /// which is written as 255.
    /// </summary>
    public override bool FromCommand(AbstractCommand command)
    {
        var commandSpecific = command as GetInfoPipetteCommand;
        if (commandSpecific != null)
        {
            var body = Body as GetInfoPipetteResponseBody;

            if (body != null)
            {
                body.SerialNumber.Value = commandSpecific.Serial;
                body.FirmwareVersionMajor = (byte) commandSpecific.FirmwareVersion.Major;
                body.FirmwareVersionMinor = (byte) commandSpecific.FirmwareVersion.Minor;
                body.FirmwareVersionPatch = (byte) commandSpecific.FirmwareVersion.Build;
                // The pipette model is cast to one byte.
                body.ModelNumber = (byte) commandSpecific.PipetteModel;
                body.ErrorNr = commandSpecific.ErrorNumber;
                return true;

            }
        }

        return false;
    }
}
