/*
 * Carries the target of a move request as one unsigned 16-bit absolute position.
 */
using DorteNex.Utils;
using V16 = DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using V17 = DorteNex.L3_Transport.VialinkProtocol.V17.Frames;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;
internal class SetActionMoveRequestBody : BinarySerializable
{
    public ushort AbsolutePosition { get; set; }
}
