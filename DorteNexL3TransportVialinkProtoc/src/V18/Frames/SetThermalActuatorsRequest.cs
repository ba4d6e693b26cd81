/*
 * Converts the fan and heater PWM settings between a SetThermalActuatorsCommand and the request
 * body. FromCommand narrows both values to bytes. ToCommand creates the command through
 * CommandFactory and widens them back. Both methods return false on a type mismatch, and the
 * constructor at the end supplies the body.
 */
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using V16 = DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using V17 = DorteNex.L3_Transport.VialinkProtocol.V17.Frames;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;
internal class SetThermalActuatorsRequest : V16.Frames.BaseRequest
{
    public override bool FromCommand(AbstractCommand command)
    {
        if (Body is SetThermalActuatorsRequestBody body && command is SetThermalActuatorsCommand setThermalActuatorsCommand)
        {
            // The explicit byte casts narrow each value into the range 0 to 255, and neither value
            // is clamped or validated here.
            body.FanPWM = (byte)setThermalActuatorsCommand.FanPWM;
            body.HeaterPWM = (byte)setThermalActuatorsCommand.HeaterPWM;
            return true;
        }
        return false;
    }
    public override bool ToCommand(out AbstractCommand command)
    {
        command = CommandFactory.CreateCommand(Command.SetThermalActuators);
        if (Body is SetThermalActuatorsRequestBody body && command is SetThermalActuatorsCommand setThermalActuatorsCommand)
        {
            setThermalActuatorsCommand.FanPWM = body.FanPWM;
            setThermalActuatorsCommand.HeaterPWM = body.HeaterPWM;
            return true;
        }
        return false;
    }
    public SetThermalActuatorsRequest() : base()
    {
        Body = new SetThermalActuatorsRequestBody();
    }
}
