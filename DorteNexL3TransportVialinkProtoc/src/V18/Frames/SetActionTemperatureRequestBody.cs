/*
 * Payload of a set-action-temperature request: an unsigned 16-bit target temperature and a
 * one-byte maximal fan power.
 */
using DorteNex.Utils;
using V16 = DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using V17 = DorteNex.L3_Transport.VialinkProtocol.V17.Frames;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;
internal class SetActionTemperatureRequestBody : BinarySerializable
{
    public ushort TargetTemperature { get; set; }
    public byte MaximalFanPower { get; set; }
}
