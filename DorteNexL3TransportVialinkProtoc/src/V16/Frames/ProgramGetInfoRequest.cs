/*
 * Turns a program-info request into a GetProgramInfo command. The body holds the program name and
 * type. ToCommand copies these onto the command, but only when the command's RawCommand is this
 * kind of request with the expected body.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.V16.Frames;

using L3_Transport.Command;
using L3_Transport.VialinkProtocol.Commands;

internal class ProgramGetInfoRequest : BaseRequest
{
    public ProgramGetInfoRequest ()
    {
        Body = new ProgramGetInfoRequestBody();
    }

    public override bool FromCommand(AbstractCommand command)
    {
        command = CommandFactory.CreateCommand(Command.GetProgramInfo, this);
        return command != null;
    }

    public override bool ToCommand(out AbstractCommand command)
    {
        command = CommandFactory.CreateCommand(Command.GetProgramInfo, this);
        var frame = command as GetProgramInfoCommand;
        // Returns false and leaves ProgramName and ProgramType unset when RawCommand or its body
        // is another type.
        if (command.RawCommand is ProgramGetInfoRequest responseMessage)
        {
            if (responseMessage.Body is ProgramGetInfoRequestBody body)
            {
                frame.ProgramName = body.Name.Value;
                frame.ProgramType = body.Type;
                return true;
            }
        }

        return false;
    }
}
