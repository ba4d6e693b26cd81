/*
 * Converts between set-action request frames and SetActionCommand in both directions. The action
 * type and tip eject position are cast between the body's enums and the command's enums, which
 * must keep the same numeric values.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.V16.Frames;

using L3_Transport.Command;
using L3_Transport.VialinkProtocol.Commands;

internal class SetActionRequest : BaseRequest
{
    public override bool FromCommand(AbstractCommand command)
    {
        // Returns false, leaving the body unchanged, if the body or the command is not of the
        // expected type.
        if (Body is SetActionRequestBody body)
        {
            if (command is SetActionCommand actionCommand)
            {
                body.Type = (SetActionRequestBody.ActionType)actionCommand.ActionType;
                body.TipEjectPosition = (SetActionRequestBody.EjectPosition)actionCommand.EjectPosition;
                return true;
            }
        }
        return false;
    }

    public override bool ToCommand(out AbstractCommand command)
    {
        // Unlike the other requests, this frame is not passed to the factory.
        command = CommandFactory.CreateCommand(Command.SetAction);
        if (Body is SetActionRequestBody body)
        {
            if (command is SetActionCommand actionCommand)
            {
                actionCommand.ActionType = (ActionType)body.Type;
                // The cast goes through byte, matching the single byte the body puts on the wire.
                actionCommand.EjectPosition = (EjectPosition)(byte)body.TipEjectPosition;
                return true;
            }
        }
        return false;
    }

    public SetActionRequest()
    {
        Body = new SetActionRequestBody();
    }
}
