/*
 * Holds two flags choosing whether magnets and temperature control are initialised, and prints
 * both after the base text.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.Commands
{
    public class SetActionInitializeCommand : L3_Transport.Command.AbstractCommand
    {
        public bool InitializeMagnets { get; set; }
        public bool InitializeTempControl { get; set; }
        public override string ToString()
        {
            return $"{base.ToString()} -> " +
            $"InitializeMagnets: {InitializeMagnets} " +
            $"InitializeTempControl: {InitializeTempControl}";
        }
    }
}
