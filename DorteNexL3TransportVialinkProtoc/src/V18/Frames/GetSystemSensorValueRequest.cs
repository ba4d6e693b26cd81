/*
 * System sensor value request frame with no body beyond the empty request.
 */
using DorteNex.L3_Transport.VialinkProtocol.V16.Frames;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;

internal class GetSystemSensorValueRequest: EmptyRequest
{
    
}
