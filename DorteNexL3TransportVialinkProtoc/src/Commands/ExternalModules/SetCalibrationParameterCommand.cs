/*
 * Command holding one signed 16-bit magnetic-position calibration value. Its ToString appends that
 * value after the base type name and state.
 */
using System.Text.Json.Serialization;
using DorteNex.L3_Transport.Command;
using DorteNex.Utils;

namespace DorteNex.L3_Transport.VialinkProtocol.Commands.ExternalModules
{
    public class SetCalibrationParameterCommand : AbstractCommand
    {
        public short CalibrationParameterMagneticPosition { get; set; }

        public override string ToString() => base.ToString() + " -> " +
                            $"CalibrationParameterMagneticPosition: {CalibrationParameterMagneticPosition} ";


    }
}
