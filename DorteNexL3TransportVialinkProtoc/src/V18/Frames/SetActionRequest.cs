/*
 * Turns a generic set-action request into the most specific command its action type allows.
 * ToCommand first creates a SetActionCommand. For the eject-tips, move-to-position and
 * start-program actions, it re-parses the body's raw bytes with the matching specialized request
 * and returns that request's command instead. Every other action type keeps the generic command
 * and only records its type. FromCommand always returns false, so this frame is converted only
 * toward commands, never built from one.
 */
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using DorteNex.L3_Transport.VialinkProtocol.Commands.RemoteMode.Actions;
using DorteNex.L3_Transport.VialinkProtocol.V18.Frames.RemoteMode.SetAction;
using V16 = DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using V17 = DorteNex.L3_Transport.VialinkProtocol.V17.Frames;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;
internal class SetActionRequest : V16.Frames.BaseRequest
{
    public SetActionRequest()
    {
        Body = new SetActionRequestBody();
    }

    public override bool FromCommand(AbstractCommand command)
    {
        return false;
    }

    public override bool ToCommand(out AbstractCommand command)
    {
        // Unlike the sibling frames, this call passes the request itself to the factory. The
        // generic command it returns stays the result whenever a specialized conversion below
        // fails or its type check does not match.
        command = CommandFactory.CreateCommand(Command.SetAction, this);
        if (Body is SetActionRequestBody body && command is SetActionCommand setActionCommand)
        {
            switch (body.ActionType)
            {
                case ActionType.EjectTips:
                    var ejectTipsRequest = new EjectTipsRequest();
                    // The specialized body decodes the same raw bytes this frame holds, so its
                    // fields are read from this frame's payload.
                    ejectTipsRequest.Body.FromBytes(Body.RawData);
                    if (ejectTipsRequest.ToCommand(out var ejectCommand) && ejectCommand is EjectTipsCommand ejectTipsCommand)
                    {
                        command = ejectTipsCommand;
                    }
                    break;
                case ActionType.MoveToPosition:
                    var moveToPositionRequest = new MoveToPositionRequest();
                    moveToPositionRequest.Body.FromBytes(Body.RawData);
                    if (moveToPositionRequest.ToCommand(out var moveCommand) && moveCommand is MoveToPositionCommand moveToPositionCommand)
                    {
                        command = moveToPositionCommand;
                    }
                    break;
                case ActionType.StartProgram:
                    var programStartRequest = new ProgramStartRequest();
                    programStartRequest.Body.FromBytes(Body.RawData);
                    if (programStartRequest.ToCommand(out var startCommand) && startCommand is StartProgramCommand startProgramCommand)
                    {
                        command = startProgramCommand;
                    }
                    break;
                // Action types without a specialized request keep the generic command, and only
                // the action type is copied onto it.
                default:
                    setActionCommand.ActionType = body.ActionType;
                    break;
            }
            // The method returns true as soon as the body and command types match, even when a
            // specialized conversion failed and the generic command is returned in its place.
            return true;
        }
        return false;
    }
}
