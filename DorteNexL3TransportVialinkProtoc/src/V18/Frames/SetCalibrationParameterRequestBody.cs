/*
 * Carries the magnetic-position calibration parameter of a request as a signed 16-bit value, which
 * can be negative.
 */
using DorteNex.Utils;
using V16 = DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using V17 = DorteNex.L3_Transport.VialinkProtocol.V17.Frames;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;
internal class SetCalibrationParameterRequestBody : BinarySerializable
{
    public short CalibrationParameterMagneticPosition { get; set; }
}
