/*
 * Payload of a set-LED request: one white LED setting and one RGB LED setting, each held as an
 * enum value.
 */
using DorteNex.Utils;
using V16 = DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using V17 = DorteNex.L3_Transport.VialinkProtocol.V17.Frames;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;
internal class SetLEDRequestBody : BinarySerializable
{
    public WhiteLeds WhiteLeds { get; set; }
    public RGBLeds RGBLeds { get; set; }
}
