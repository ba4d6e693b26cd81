/*
 * Holds a single on or off flag for the buzzer and prints it after the base text.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.Commands
{
    public class SetBuzzerCommand : L3_Transport.Command.AbstractCommand
    {
        public bool IsBuzzerOn
        {
            get; set;
        }

        public override string ToString()
        {
            return $"{base.ToString()} -> " +
            $"IsBuzzerOn: {IsBuzzerOn} ";
        }
    }
}
