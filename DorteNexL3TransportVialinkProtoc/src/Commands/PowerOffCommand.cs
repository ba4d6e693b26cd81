/*
 * Adds no fields or behaviour; its constructor only calls the base one.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.Commands
{
    public class PowerOffCommand : L3_Transport.Command.AbstractCommand
    {
        public PowerOffCommand()
        {
        }
    }
}
