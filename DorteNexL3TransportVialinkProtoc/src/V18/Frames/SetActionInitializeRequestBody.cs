/*
 * Holds the initialization choices of a set-action-initialize request as one InitializationType
 * value whose flags are combined with bitwise OR.
 */
using DorteNex.Utils;
using V16 = DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using V17 = DorteNex.L3_Transport.VialinkProtocol.V17.Frames;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;
internal class SetActionInitializeRequestBody : BinarySerializable
{
    public InitializationType Type { get; set; }
}
