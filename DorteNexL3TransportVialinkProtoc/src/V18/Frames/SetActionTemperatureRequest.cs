/*
 * Converts the target temperature and the maximal fan power between a SetActionTemperatureCommand
 * and the request body. FromCommand narrows the fan power to a byte. ToCommand creates the command
 * through CommandFactory and widens the byte back to the command's type. Both methods return false
 * on a type mismatch.
 */
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using V16 = DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using V17 = DorteNex.L3_Transport.VialinkProtocol.V17.Frames;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;
internal class SetActionTemperatureRequest : V16.Frames.BaseRequest
{
    public SetActionTemperatureRequest()
    {
        Body = new SetActionTemperatureRequestBody();
    }

    public override bool FromCommand(AbstractCommand command)
    {
        if (command is SetActionTemperatureCommand setActionTemperatureCommand
            && Body is SetActionTemperatureRequestBody body)
        {
            body.TargetTemperature = setActionTemperatureCommand.TargetTemperature;
            // The explicit byte cast narrows the command's value into the range 0 to 255, and no
            // clamping or validation happens here.
            body.MaximalFanPower = (byte)setActionTemperatureCommand.MaximalFanPower;
            return true;
        }

        return false;
    }

    public override bool ToCommand(out AbstractCommand command)
    {
        command = CommandFactory.CreateCommand(Command.SetActionTemperature);
        if (Body is SetActionTemperatureRequestBody body
            && command is SetActionTemperatureCommand setActionTemperatureCommand)
        {
            // The temperature is copied unchanged in both directions, with no unit conversion.
            setActionTemperatureCommand.TargetTemperature = body.TargetTemperature;
            setActionTemperatureCommand.MaximalFanPower = body.MaximalFanPower;
            return true;
        }

        return false;
    }
}
