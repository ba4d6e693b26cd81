/*
 * Pairs a calibration parameter query with its reply. The request has no payload and always yields
 * a GetCalibrationParameter command, and the reply moves the single
 * CalibrationParameterMagneticPosition value between its body and that command. The reply body
 * inherits the set-calibration request body, so both messages share one field layout.
 */
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol.Commands.ExternalModules;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using DorteNex.L3_Transport.VialinkProtocol.V16.Frames;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;

internal class GetCalibrationParameterResponseBody : SetCalibrationParameterRequestBody
{
   
}

internal class GetCalibrationParameterRequest : EmptyRequest
{
    public override bool ToCommand(out AbstractCommand? command)
    {
        command = Commands.CommandFactory.CreateCommand(Command.GetCalibrationParameter);
        return true;
    }
}

internal class GetCalibrationParameterResponse : BaseResponse
{
    public GetCalibrationParameterResponse()
    {
        Body = new GetCalibrationParameterResponseBody();
    }

    public override bool FromCommand(AbstractCommand command)
    {
        if (command is GetCalibrationParameterCommand cmd)
        {
            if (Body is GetCalibrationParameterResponseBody body)
            {
                body.CalibrationParameterMagneticPosition = cmd.CalibrationParameterMagneticPosition;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Fails in the same cases as FromCommand: a mismatched command type from the factory or a
    /// replaced Body leaves the value uncopied. Command may still be non-null when false is
    /// returned.
    /// </summary>
    public override bool ToCommand(out AbstractCommand? command)
    {
        command = Commands.CommandFactory.CreateCommand(Command.GetCalibrationParameter);
        if (command is GetCalibrationParameterCommand cmd)
        {
            if (Body is GetCalibrationParameterResponseBody body)
            {
                cmd.CalibrationParameterMagneticPosition =body.CalibrationParameterMagneticPosition;
                return true;
            }
        }
        return false;
    }
}
