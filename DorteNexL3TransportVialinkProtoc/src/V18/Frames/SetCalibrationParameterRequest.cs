/*
 * Converts the magnetic-position calibration parameter between a SetCalibrationParameterCommand
 * and the request body. FromCommand fills the body from the command. ToCommand builds a new
 * command through CommandFactory and fills it from the body. Each method returns false when the
 * command or the body is not of the expected type.
 */
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using DorteNex.L3_Transport.VialinkProtocol.Commands.ExternalModules;
using V16 = DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using V17 = DorteNex.L3_Transport.VialinkProtocol.V17.Frames;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;
internal class SetCalibrationParameterRequest : V16.Frames.BaseRequest
{
    public SetCalibrationParameterRequest()
    {
        Body = new SetCalibrationParameterRequestBody();
    }

    public override bool FromCommand(AbstractCommand command)
    {
        if (command is SetCalibrationParameterCommand setCalibrationParameterCommand
            && Body is SetCalibrationParameterRequestBody body)
        {
            // The signed 16-bit value is copied without a cast or range check, so negative
            // positions pass through unchanged.
            body.CalibrationParameterMagneticPosition = setCalibrationParameterCommand.CalibrationParameterMagneticPosition;
            return true;
        }
        return false;
    }

    public override bool ToCommand(out AbstractCommand command)
    {
        command = CommandFactory.CreateCommand(Command.SetCalibrationParameter);
        if (Body is SetCalibrationParameterRequestBody body
            && command is SetCalibrationParameterCommand setCalibrationParameterCommand)
        {
            setCalibrationParameterCommand.CalibrationParameterMagneticPosition = body.CalibrationParameterMagneticPosition;
            return true;
        }
        return false;
    }
}
