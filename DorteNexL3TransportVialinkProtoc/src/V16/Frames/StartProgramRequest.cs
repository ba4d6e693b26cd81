/*
 * Defines the start-program request body, the request that turns it into a StartProgram command,
 * and the reply. The body holds a 32-wide program name, a type and a start step. The request's
 * ToCommand copies the cleaned-up name onto the command. The reply has a header only and accepts
 * any command.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.V16.Frames;

using L3_Transport.Command;
using L3_Transport.VialinkProtocol.Commands;
using Utils;

internal class StartProgramRequestBody : BinarySerializable
{
    public FixedText Name { get; set; }

    public ProgramType Type { get; set; }

    /// <summary>
    /// One byte, so a step index from 0 to 255.
    /// </summary>
    public byte StepToStart { get; set; }

    public StartProgramRequestBody()
    {
       Name = new FixedText(32);
    }
}

internal class StartProgramResponse : BaseResponse
{
    public override bool FromCommand(AbstractCommand command)
    {
        // Accepts any command without reading it.
        return true;
    }

    public override bool ToCommand(out AbstractCommand command)
    {
        throw new NotImplementedException();
    }

    public StartProgramResponse()
    {
        Header = new ResponseHeader();
    }
}

internal class StartProgramRequest : BaseRequest
{
    public override bool FromCommand(AbstractCommand command)
    {
        throw new NotImplementedException();
    }

    public override bool ToCommand(out AbstractCommand command)
    {
        command = CommandFactory.CreateCommand(Command.StartProgram, this);
        // Returns false if the factory gives back anything other than a StartProgramCommand.
        if (command is StartProgramCommand progCommand)
        {
            // Padding NULs become spaces and are then trimmed, so "PROG1\0\0\0" gives "PROG1".
            progCommand.Name = (Body as StartProgramRequestBody).Name.Value.Replace('\0', ' ').Trim();
            return true;
        }
        return false;
    }

    public StartProgramRequest()
    {
        Header = new RequestHeader();
        Body = new StartProgramRequestBody();
    }
}
