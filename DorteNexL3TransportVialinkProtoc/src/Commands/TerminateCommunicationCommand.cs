/*
 * Adds no fields; the factory returns it for two separate command values.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.Commands
{
    internal class TerminateCommunicationCommand : L3_Transport.Command.AbstractCommand
    {
        public TerminateCommunicationCommand() : base()
        {
        }
    }
}
