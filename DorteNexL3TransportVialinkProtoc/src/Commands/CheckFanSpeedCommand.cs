/*
 * Holds the expected fan speed and the fan speed read back for a fan check, and prints only the
 * read value after the base text.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.Commands
{
    public class CheckFanSpeedCommand : L3_Transport.Command.AbstractCommand
    {
        public ushort ExpectedFanSpeed
        {
            get; set;
        }

        public FanSpeed FanSpeed
        {
            get; set;
        }

        public override string ToString()
        {
            return $"{base.ToString()} -> FanSpeed: {FanSpeed}";
        }
    }
}
