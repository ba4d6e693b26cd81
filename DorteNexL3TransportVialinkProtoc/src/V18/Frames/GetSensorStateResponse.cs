/*
 * Converts the sensor state reply frame, which holds the button state and the home sensor state,
 * to and from a GetSensorStateCommand. The frame uses its own Buttons and ActivationState enums,
 * so values cross between those and the protocol namespace enums by numeric value in each
 * direction.
 */
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using DorteNex.Utils;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;

internal class GetSensorStateResponseBody : BinarySerializable
{
    public Buttons ButtonState { get; set; }
    public ActivationState HomeSensorState { get; set; }

    public GetSensorStateResponseBody()
    {
    }
}

internal class GetSensorStateResponse: BaseResponse
{
    public GetSensorStateResponse()
    {
        Body = new GetSensorStateResponseBody();
    }
    public override bool FromCommand(AbstractCommand command)
    {
        var commandSpecific = command as GetSensorStateCommand;
        if (commandSpecific != null)
        {
            var body = Body as GetSensorStateResponseBody;
            if (body != null)
            {
                // Narrowing through byte keeps only the low eight bits of the command's value
                // before it becomes the frame enum.
                body.ButtonState = (Buttons) (byte) commandSpecific.ButtonState;
                body.HomeSensorState = (ActivationState) (byte) commandSpecific.HomeSensorState;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// The command is assigned from the factory before any check, so on a false return it still
    /// holds that fresh, unfilled command.
    /// </summary>
    public override bool ToCommand(out AbstractCommand command)
    {
        command = CommandFactory.CreateCommand(DorteNex.L3_Transport.VialinkProtocol.Command.GetSensorState);
        var body = Body as GetSensorStateResponseBody;
        if (body != null)
        {
            GetSensorStateCommand commandSpecific = command as GetSensorStateCommand;
            if (commandSpecific != null)
            {
                commandSpecific.ButtonState = (DorteNex.L3_Transport.VialinkProtocol.Buttons) body.ButtonState;
                commandSpecific.HomeSensorState = (DorteNex.L3_Transport.VialinkProtocol.ActivationState) body.HomeSensorState;
                return true;
            }
        }

        return false;
    }
}
