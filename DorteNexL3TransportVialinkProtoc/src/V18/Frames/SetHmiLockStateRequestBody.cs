/*
 * Holds the requested HMI lock state as a single HmiLockState value.
 */
using DorteNex.Utils;
using V16 = DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using V17 = DorteNex.L3_Transport.VialinkProtocol.V17.Frames;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;
internal class SetHmiLockStateRequestBody : BinarySerializable
{
    public HmiLockState LockState { get; set; }
}
