/*
 * Turns a set-tipbox-info request into a SetTipboxInfo command. It copies the body's positions and
 * row, and turns the full-column byte into a bool.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.V16.Frames;

using L3_Transport.Command;
using L3_Transport.VialinkProtocol.Commands;

internal class SetTipboxInfoRequest : BaseRequest
{
    public SetTipboxInfoRequest()
    {
        Header = new RequestHeader();
        Body = new SetTipboxInfoBody();
    }

    public override bool FromCommand(AbstractCommand command)
    {
        throw new NotImplementedException();
    }

    public override bool ToCommand(out AbstractCommand command)
    {
        command = CommandFactory.CreateCommand(Command.SetTipboxInfo, this) as SetTipboxInfoCommand;
        var c = command as SetTipboxInfoCommand;
        var body = Body as SetTipboxInfoBody;
        c.MainTipXPos = body.MainTipXPos;
        c.MainTipYPos = body.MainTipYPos;
        c.SubTipXPos = body.SubTipXPos;
        c.SubTipYPos = body.SubTipYPos;
        c.TiploadRow = body.TiploadRow;
        // Only the value 1 means true. 0, 2 or 255 all give false.
        c.TiploadColumnFull = body.TiploadColumnFull == 1;
        return true;
    }
}
