/*
 * Reply to a set-action-temperature request that inherits all of its behavior from EmptyResponse.
 */
using V16 = DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using V17 = DorteNex.L3_Transport.VialinkProtocol.V17.Frames;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;
internal class SetActionTemperatureResponse : EmptyResponse
{
    public SetActionTemperatureResponse() : base()
    {

    }
}
