/*
 * Payload of a set-thermal-actuators request: a fan PWM value and a heater PWM value, each one
 * byte.
 */
using DorteNex.Utils;
using V16 = DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using V17 = DorteNex.L3_Transport.VialinkProtocol.V17.Frames;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;
internal class SetThermalActuatorsRequestBody : BinarySerializable
{
    public byte FanPWM { get; set; }
    public byte HeaterPWM { get; set; }
}
