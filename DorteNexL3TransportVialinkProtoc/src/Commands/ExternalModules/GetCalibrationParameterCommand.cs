/*
 * Get variant that reuses the inherited calibration field and ToString unchanged.
 */
using DorteNex.Utils;

namespace DorteNex.L3_Transport.VialinkProtocol.Commands.ExternalModules
{
    public class GetCalibrationParameterCommand : SetCalibrationParameterCommand
    {
    }
}
