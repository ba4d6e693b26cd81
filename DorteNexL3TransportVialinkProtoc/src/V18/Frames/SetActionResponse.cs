/*
 * Reply to a set-action request that adds nothing to EmptyResponse.
 */
using V16 = DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using V17 = DorteNex.L3_Transport.VialinkProtocol.V17.Frames;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;
internal class SetActionResponse : EmptyResponse
{
    public SetActionResponse() : base()
    {

    }
}
