/*
 * Adds no fields; its constructor only calls the base constructor.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.Commands
{
    public class ResetIntoBootloaderCommand : L3_Transport.Command.AbstractCommand
    {
        public ResetIntoBootloaderCommand() : base()
        {
        }
    }
}
