/*
 * Base body for action request frames, carrying only the action type.
 */
using DorteNex.Utils;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;

internal class SetActionRequestBody: BinarySerializable
{
    public ActionType ActionType { get; set; }
}
