/*
 * Reply to a set-tipbox-info request. It has a header only, with its message type preset to
 * SetTipboxInfo.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.V16.Frames;

using L3_Transport.Command;

internal class SetTipboxInfoResponse : BaseResponse
{
    public SetTipboxInfoResponse()
    {
        Header = new ResponseHeader();
        Header.MsgType = (ushort)MessageTypes.SetTipboxInfo;
    }

    public override bool FromCommand(AbstractCommand command)
    {
        return true;
    }

    public override bool ToCommand(out AbstractCommand command)
    {
        throw new NotImplementedException();
    }
}
