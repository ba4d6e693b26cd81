/*
 * Holds the buzzer state as a raw byte, which SetBuzzerRequest writes as 0 or 1.
 */
using DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using DorteNex.Utils;
using V17 = DorteNex.L3_Transport.VialinkProtocol.V17.Frames;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;
internal class SetBuzzerRequestBody : BinarySerializable
{
    public byte SetBuzzerState { get; set; }
}
