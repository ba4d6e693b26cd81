/*
 * Copies the absolute position between a SetActionMoveCommand and the move request body, in both
 * directions. FromCommand fills the body from the command. ToCommand builds a new command through
 * CommandFactory and fills it from the body. Each method returns false when the command or the
 * body is not of the expected type.
 */
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using V16 = DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using V17 = DorteNex.L3_Transport.VialinkProtocol.V17.Frames;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;
internal class SetActionMoveRequest : V16.Frames.BaseRequest
{
    public SetActionMoveRequest()
    {
        Body = new SetActionMoveRequestBody();
    }

    public override bool FromCommand(AbstractCommand command)
    {
        if (command is SetActionMoveCommand setActionMoveCommand
            && Body is SetActionMoveRequestBody body)
        {
            // The value is copied as is, with no range check.
            body.AbsolutePosition = setActionMoveCommand.AbsolutePosition;
            return true;
        }

        return false;
    }

    public override bool ToCommand(out AbstractCommand command)
    {
        command = CommandFactory.CreateCommand(Command.SetActionMove);
        if (Body is SetActionMoveRequestBody body
            && command is SetActionMoveCommand setActionMoveCommand)
        {
            setActionMoveCommand.AbsolutePosition = body.AbsolutePosition;
            return true;
        }

        return false;
    }
}
