/*
 * Turns a set-time-and-date request into a SetTimeDate command. The body holds six bytes for time
 * and date, and ToCommand builds a DateTime from them.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.V16.Frames;

using Utils;
using L3_Transport.Command;
using L3_Transport.VialinkProtocol.Commands;

internal class SetTimeDateBody : BinarySerializable
{
    public byte Hours { get; set; }
    public byte Minutes { get; set; }
    public byte Seconds { get; set; }
    public byte Day { get; set; }
    public byte Month { get; set; }
    /// <summary>
    /// A two-digit year offset from 2000.
    /// </summary>
    public byte Year { get; set; }
}

internal class SetTimeDateRequest : BaseRequest
{
    public SetTimeDateRequest()
    {
        Header = new RequestHeader();
        Body = new SetTimeDateBody();
    }

    public override bool FromCommand(AbstractCommand command)
    {
        throw new NotImplementedException();
    }

    public override bool ToCommand(out AbstractCommand command)
    {
        command = CommandFactory.CreateCommand(Command.SetTimeDate, this) as SetTimeDateCommand;
        var c = command as SetTimeDateCommand;
        var body = Body as SetTimeDateBody;
        // Year 25 becomes 2025. Invalid fields, such as Month 0 or Day 31 in April, make the
        // DateTime constructor throw ArgumentOutOfRangeException.
        c.TimeDate = new DateTime(body.Year + 2000, body.Month, body.Day, body.Hours, body.Minutes, body.Seconds);
        return true;
    }
}
