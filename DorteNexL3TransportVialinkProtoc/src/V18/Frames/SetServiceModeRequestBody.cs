/*
 * Payload of a set-service-mode request: the activation state as a ServiceModeState and an
 * unsigned 16-bit service-mode code.
 */
using DorteNex.Utils;
using V16 = DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using V17 = DorteNex.L3_Transport.VialinkProtocol.V17.Frames;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;
internal class SetServiceModeRequestBody : BinarySerializable
{
    public ServiceModeState Activate { get; set; }
    public ushort ServiceModeCode { get; set; }
}
