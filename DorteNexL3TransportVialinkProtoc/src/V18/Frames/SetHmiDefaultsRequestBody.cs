/*
 * Payload of a set-HMI-defaults request: five unsigned 16-bit values, namely the two magnetic
 * positions and three temperatures, plus a one-byte maximal fan power.
 */
using DorteNex.Utils;
using V16 = DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using V17 = DorteNex.L3_Transport.VialinkProtocol.V17.Frames;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;
internal class SetHmiDefaultsRequestBody : BinarySerializable
{
    public ushort LowMagneticPosition { get; set; }
    public ushort HighMagneticPosition { get; set; }
    public ushort Temperature1 { get; set; }
    public ushort Temperature2 { get; set; }
    public ushort Temperature3 { get; set; }
    public byte MaximalFanPower { get; set; }
}
