/*
 * Describes the reply to a custom-program read: a header plus a body with the program number,
 * volume id, mode, name and a list of steps. The steps are built from the BaseStep subclasses
 * chosen by BaseStepFactory. Only the outgoing direction is filled in: FromCommand copies the
 * program number and step count from the command. ToBytes sends a header-only reply with an error
 * code when the program number is 0. Converting this response back into a command throws.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.V16.Frames;

using DorteNex.L3_Transport.VialinkProtocol.Commands;
using DorteNex.L3_Transport.Command;
using DorteNex.Utils;

/// <summary>
/// Common prefix of every step: its position in the program and the type BaseStepFactory used to
/// pick the subclass.
/// </summary>
internal abstract class BaseStep : BinarySerializable
{
    public ushort StepNumber { get; set; }
    public CustomProgramStepType StepType { get; set; }
}

internal class DosingStep : BaseStep
{
    public ushort Volume { get; set; }
    public byte Cycles { get; set; }
    public byte Speed { get; set; }
    public ushort Tracking { get; set; }
}

internal class MoveTipsStep : BaseStep
{
    public ushort VoyagerPosition { get; set; }
    public ushort Dummy { get; set; }
}

internal class PromptPause : BaseStep
{
    public ushort Dummy { get; set; }
    public PromptPauseSubtype SubType { get; set; }
    public byte StringLength { get; set; }
    public FixedText Text { get; set; }
}

internal class MoveXZ : BaseStep
{
    public long XPosition { get; set; }
    public long YPosition { get; set; }
}

internal class MoveX : BaseStep
{
    public long TravelDistance { get; set; }
}

internal class MoveZ : BaseStep
{
    public long ZPosition { get; set; }
}

internal class Delay : BaseStep
{
    public ushort DelayTime { get; set; }
    public ushort Dummy { get; set; }
}

internal class Call : BaseStep
{
    public byte StringLength { get; set; }
    public FixedText SubProgram { get; set; }
}

internal class SetZHeight : BaseStep
{
    public byte Position { get; set; }
    public byte[] ZPosition { get; set; }
}

internal class TipAlign : BaseStep
{
    public byte PositionA { get; set; }
    public byte PositionB { get; set; }
    public byte ColumnDetents { get; set; }
    public byte Strength { get; set; }
}

internal class Loop : BaseStep
{
    public byte LoopToStep { get; set; }
    public ushort LoopCount { get; set; }
    public byte Dummy { get; set; }
}

internal class StepWithoutParam : BaseStep
{
    public ulong Dummy { get; set; }
}

internal class MoveY : BaseStep
{
    public ushort YPosition { get; set; }
    public ushort Dummy { get; set; }
}

internal class TimerStep : BaseStep
{
    public ushort Delay { get; set; }
    public ushort Dummy { get; set; }
}

internal class SetPipettingHeight : BaseStep
{
    public ulong PipettingHeight { get; set; }
}

internal class ReadCustomProgramResponseBody : BinarySerializable
{
    public ushort ProgramNumber { get; set; }
    public Viaflo96_384VolumeId VolumeId { get; set; }
    public Viaflo96_384ProgramMode Mode { get; set; }
    public byte NumberOfBytesForName { get; set; }
    public FixedText Name { get; set; }
    public ushort NumberOfSteps { get; set; }
    /// <summary>
    /// Holds BaseStep instances, so each element's runtime type decides which fields it carries.
    /// </summary>
    public List<BaseStep> Steps { get; set; }
}

internal class ReadCustomProgramResponse : BaseResponse
{
    public ReadCustomProgramResponse()
    {
        this.Body = new ReadCustomProgramResponseBody();
    }

    public override bool FromCommand(AbstractCommand command)
    {
        if (command is ReadCustomProgramCommand cmnd)
        {
            var body = (ReadCustomProgramResponseBody)this.Body;
            // A missing program is recorded as program number 0, which ToBytes treats as the
            // signal to send the error header. NumberOfSteps keeps its default in that case.
            if (cmnd.ProgramNotAvailable)
            {
                body.ProgramNumber = 0;
            }
            else
            {
                // If the command's values are wider than ushort, the cast keeps only the low 16
                // bits; for example, 65537 becomes 1. A number that casts to 0 is then treated by
                // ToBytes like a missing program.
                body.ProgramNumber = (ushort)cmnd.ProgramNumber;
                body.NumberOfSteps = (ushort)cmnd.NumberOfSteps;
            }
            return true;
        }
        return false;
    }

    public override bool ToCommand(out AbstractCommand? command)
    {
        throw new NotImplementedException();
    }

    public override byte[]? ToBytes()
    {
        // Program number 0 means no program: the header gets error code 101 and is serialized
        // alone, without the body.
        if (((ReadCustomProgramResponseBody)this.Body).ProgramNumber == 0)
        {
            this.Header.ErrorCode = 101;
            return this.Header.ToBytes();
        }
        else
        {
            // Otherwise the base implementation serializes the full frame.
            return base.ToBytes();
        }
    }
}
