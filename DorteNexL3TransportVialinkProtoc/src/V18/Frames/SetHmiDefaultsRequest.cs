/*
 * Converts the HMI defaults between a SetHmiDefaultsCommand and the request body: low and high
 * magnetic positions, three target temperatures and the maximal fan power. FromCommand fills the
 * body and narrows the fan power to a byte. ToCommand creates a command through CommandFactory and
 * copies every field back. Both methods return false on a type mismatch.
 */
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using V16 = DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using V17 = DorteNex.L3_Transport.VialinkProtocol.V17.Frames;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;
internal class SetHmiDefaultsRequest : V16.Frames.BaseRequest
{
    public SetHmiDefaultsRequest()
    {
        Body = new SetHmiDefaultsRequestBody();
    }
    public override bool FromCommand(AbstractCommand command)
    {
        if (command is SetHmiDefaultsCommand setHmiDefaultsCommand
            && Body is SetHmiDefaultsRequestBody body)
        {
            // The fields map one to one. The body names the temperatures Temperature1 to 3, while
            // the command names them TargetTemperature1 to 3.
            body.LowMagneticPosition = setHmiDefaultsCommand.LowMagneticPosition;
            body.HighMagneticPosition = setHmiDefaultsCommand.HighMagneticPosition;
            body.Temperature1 = setHmiDefaultsCommand.TargetTemperature1;
            body.Temperature2 = setHmiDefaultsCommand.TargetTemperature2;
            body.Temperature3 = setHmiDefaultsCommand.TargetTemperature3;
            // The explicit byte cast narrows the fan power into the range 0 to 255, with no
            // clamping here.
            body.MaximalFanPower = (byte)setHmiDefaultsCommand.MaximalFanPower;
            return true;
        }

        return false;
    }
    public override bool ToCommand(out AbstractCommand command)
    {
        command = CommandFactory.CreateCommand(Command.SetHmiDefaults);
        if (Body is SetHmiDefaultsRequestBody body
            && command is SetHmiDefaultsCommand setHmiDefaultsCommand)
        {
            setHmiDefaultsCommand.LowMagneticPosition = body.LowMagneticPosition;
            setHmiDefaultsCommand.HighMagneticPosition = body.HighMagneticPosition;
            setHmiDefaultsCommand.TargetTemperature1 = body.Temperature1;
            setHmiDefaultsCommand.TargetTemperature2 = body.Temperature2;
            setHmiDefaultsCommand.TargetTemperature3 = body.Temperature3;
            setHmiDefaultsCommand.MaximalFanPower = body.MaximalFanPower;
            return true;
        }

        return false;
    }
}
