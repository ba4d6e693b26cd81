/*
 * Turns an eject-tips action request frame into a command: the constructor installs the eject
 * body, and ToCommand copies its action type and eject position onto a new EjectTipsCommand.
 */
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol.Commands.RemoteMode.Actions;
using DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using DorteNex.Utils;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;

internal class EjectTipsRequestBody: SetActionRequestBody
{
    public EjectPosition Position { get; set; }
}

internal class EjectTipsRequest: SetActionRequest
{
    public EjectTipsRequest()
    {
        Body = new EjectTipsRequestBody();
    }
    /// <summary>
    /// Fails with a null command only when Body was replaced by a body of another type.
    /// </summary>
    public override bool ToCommand(out AbstractCommand command)
    {
        command = null;
        var body = Body as EjectTipsRequestBody;
        if (body != null)
        {
            EjectTipsCommand commandSpecific = new EjectTipsCommand();
            commandSpecific.ActionType = body.ActionType;
            commandSpecific.EjectPosition = body.Position;
            command = commandSpecific;
            return true;
        }
        return false;    }
}
