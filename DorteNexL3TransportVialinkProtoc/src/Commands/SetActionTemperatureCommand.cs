/*
 * Holds a target temperature and a maximal fan power as raw unsigned 16-bit values with no unit
 * applied, and prints both.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.Commands
{
    public class SetActionTemperatureCommand : L3_Transport.Command.AbstractCommand
    {
        public ushort TargetTemperature { get; set; }
        public ushort MaximalFanPower { get; set; }

        public override string ToString()
        {
            return $"{base.ToString()} -> " +
            $"TargetTemperature: {TargetTemperature} " +
            $"MaximalFanPower: {MaximalFanPower} ";
        }
    }
}
