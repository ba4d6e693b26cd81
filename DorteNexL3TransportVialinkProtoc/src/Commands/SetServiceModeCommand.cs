/*
 * Holds whether service mode is switched on and a 16-bit service mode code, and prints both after
 * the base text.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.Commands
{
    public class SetServiceModeCommand : L3_Transport.Command.AbstractCommand
    {
        public bool Activate { get; set; }
        public ushort ServiceModeCode { get; set; }

        public override string ToString()
        {
            return $"{base.ToString()} -> " +
            $"Activate: {Activate} " +
            $"ServiceModeCode: {ServiceModeCode} ";
        }
    }
}
