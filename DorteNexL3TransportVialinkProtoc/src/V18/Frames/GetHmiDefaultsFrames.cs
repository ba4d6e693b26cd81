/*
 * Pairs an HMI defaults query with its reply. The request has no payload and always yields a
 * GetHmiDefaults command, and the reply moves magnetic positions, three temperatures and fan power
 * between its body and that command. The reply body inherits the set-defaults request body, so
 * both messages share one layout.
 */
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using DorteNex.L3_Transport.VialinkProtocol.V16.Frames;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;

internal class GetHmiDefaultsResponseBody : SetHmiDefaultsRequestBody
{
    
}

internal class GetHmiDefaultsRequest : EmptyRequest
{
    public override bool ToCommand(out AbstractCommand? command)
    {
        command = Commands.CommandFactory.CreateCommand(Command.GetHmiDefaults);
        return true;
    }
}

internal class GetHmiDefaultsResponse : BaseResponse
{
    public GetHmiDefaultsResponse()
    {
        Body = new GetHmiDefaultsResponseBody();
    }

    public override bool FromCommand(AbstractCommand command)
    {
        if (command is GetHmiDefaultsCommand cmd)
        {
            if (Body is GetHmiDefaultsResponseBody body)
            {
                body.LowMagneticPosition = cmd.LowMagneticPosition;
                body.HighMagneticPosition = cmd.HighMagneticPosition;
                // The body names these Temperature1 to Temperature3, while the command names them
                // TargetTemperature1 to TargetTemperature3.
                body.Temperature1 = cmd.TargetTemperature1;
                body.Temperature2 = cmd.TargetTemperature2;
                body.Temperature3 = cmd.TargetTemperature3;
                // In the default unchecked context the explicit byte cast keeps only the low eight
                // bits, so a command value of 300 would be stored as 44. ToCommand widens the byte
                // back without loss.
                body.MaximalFanPower = (byte)cmd.MaximalFanPower;
                return true;
            }
        }
        return false;
    }

    public override bool ToCommand(out AbstractCommand? command)
    {
        command = Commands.CommandFactory.CreateCommand(Command.GetHmiDefaults);
        if (command is GetHmiDefaultsCommand cmd)
        {
            if (Body is GetHmiDefaultsResponseBody body)
            {
                cmd.LowMagneticPosition = body.LowMagneticPosition;
                cmd.HighMagneticPosition = body.HighMagneticPosition;
                cmd.TargetTemperature1 = body.Temperature1;
                cmd.TargetTemperature2 = body.Temperature2;
                cmd.TargetTemperature3 = body.Temperature3;
                cmd.MaximalFanPower = body.MaximalFanPower;
                return true;
            }
        }
        return false;
    }
}
