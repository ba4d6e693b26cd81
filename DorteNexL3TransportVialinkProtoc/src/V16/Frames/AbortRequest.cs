/*
 * Maps an abort command to and from its frame: the request body adds two single-byte flags to the
 * inherited run-action body, and these are copied from and to the command's enum values. The
 * response carries no body.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.V16.Frames;

using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using DorteNex.L3_Transport.VialinkProtocol.V18.Frames.RemoteMode.SetRunAction;

/// <summary>
/// Inherits the run-action body's fields; the two bytes declared here hold enum values cast to
/// byte.
/// </summary>
internal class AbortRequestBody : SetRunActionRequestBody
{
    public byte TipEjection { get; set; }
    public byte GotoHomePosition { get; set; }
}

internal class AbortRequest : BaseRequest
{
    public AbortRequest()
    {
        this.Body = new AbortRequestBody();
    }

    public override bool FromCommand(AbstractCommand command)
    {
        if (command is AbortCommand cmd)
        {
            // The constructor always installs an AbortRequestBody, so this cast holds unless Body
            // was replaced afterwards.
            var body = (AbortRequestBody)this.Body;
            body.GotoHomePosition = (byte)cmd.GotoHome;
            body.TipEjection = (byte)cmd.TipEject;
            return true;
        }

        return false;
    }

    public override bool ToCommand(out AbstractCommand? command)
    {
        // The factory builds the command from this frame. The flags are copied back only if it
        // yields an AbortCommand; otherwise the method returns false and leaves the factory's
        // result in command.
        command = CommandFactory.CreateCommand(Command.Abort, this);

        if (command is AbortCommand cmd)
        {
            var body = (AbortRequestBody)this.Body;
            cmd.GotoHome = (GotoHomePosition)body.GotoHomePosition;
            cmd.TipEject = (TipEjection)body.TipEjection;
            return true;
        }

        return false;
    }
}

internal class AbortResponse : EmptyResponse
{
    public AbortResponse()
    {
    }
}
