/*
 * Holds raw fan and heater PWM values as unsigned 16-bit numbers, with no scaling applied, and
 * prints both after the base text.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.Commands
{
    public class SetThermalActuatorsCommand : L3_Transport.Command.AbstractCommand
    {
        public ushort FanPWM
        {
            get; set;
        }
        public ushort HeaterPWM
        {
            get; set;
        }


        public override string ToString()
        {
            return $"{base.ToString()} -> " +
            $"FanPWM: {FanPWM} " +
            $"HeaterPWM: {HeaterPWM} ";
        }
    }
}
