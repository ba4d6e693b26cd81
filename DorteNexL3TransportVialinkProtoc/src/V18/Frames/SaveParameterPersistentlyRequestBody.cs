/*
 * Carries the only payload field of a save-parameter-persistently request as a BinarySerializable
 * body: the category to store.
 */
using DorteNex.Utils;
using V16 = DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using V17 = DorteNex.L3_Transport.VialinkProtocol.V17.Frames;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;
internal class SaveParameterPersistentlyRequestBody : BinarySerializable
{
    /// <summary>
    /// Categories
    /// </summary>
    public PersistentCategory PersistentCategory { get; set; }
}
