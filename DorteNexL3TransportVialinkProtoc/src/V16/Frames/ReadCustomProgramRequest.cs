/*
 * Request frame asking for a custom program by number and type. Parsing turns it into a
 * ReadCustomProgram command through the factory, while building it from a command throws
 * NotImplementedException.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.V16.Frames;

using DorteNex.L3_Transport.VialinkProtocol.Commands;
using DorteNex.L3_Transport.Command;
using DorteNex.Utils;

internal class ReadCustomProgramRequestBody : BinarySerializable
{
    public ushort ProgramNumber { get; set; }
    public CustomProgramType ProgramType { get; set; }
}

internal class ReadCustomProgramRequest : BaseRequest
{
    public ReadCustomProgramRequest()
    {
        this.Body = new ReadCustomProgramRequestBody();
    }

    public override bool FromCommand(AbstractCommand command)
    {
        throw new NotImplementedException();
    }

    public override bool ToCommand(out AbstractCommand? command)
    {
        command = CommandFactory.CreateCommand(Command.ReadCustomProgram, this);
        // Returns false when the factory returns null for this frame.
        return command != null;
    }
}
