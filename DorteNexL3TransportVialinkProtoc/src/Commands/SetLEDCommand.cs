/*
 * Holds white and RGB LED settings as two separate values and prints both after the base text.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.Commands
{
    public class SetLEDCommand : L3_Transport.Command.AbstractCommand
    {
        public WhiteLeds WhiteLeds { get; set; }
        public RGBLeds RGBLeds { get; set; }

        public override string ToString()
        {
            return $"{base.ToString()} -> " +
            $"WhiteLeds: {WhiteLeds} " +
            $"RGBLeds: {RGBLeds} ";
        }
    }
}
