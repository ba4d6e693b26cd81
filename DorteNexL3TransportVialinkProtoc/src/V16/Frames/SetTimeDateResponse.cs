/*
 * Reply to a set-time-and-date request. It has a header only, with its message type preset to
 * SetTimeDate.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.V16.Frames;

using L3_Transport.Command;

internal class SetTimeDateResponse : BaseResponse
{
    public SetTimeDateResponse()
    {
        Header = new ResponseHeader();
        Header.MsgType = (ushort)MessageTypes.SetTimeDate;
    }

    public override bool FromCommand(AbstractCommand command)
    {
        // Accepts any command without reading it, so the reply carries no data.
        return true;
    }

    public override bool ToCommand(out AbstractCommand command)
    {
        throw new NotImplementedException();
    }
}
