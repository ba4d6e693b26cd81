/*
 * A command subtype that adds no data or behaviour to its base.
 */
using DorteNex.L3_Transport.Command;

namespace DorteNex.L3_Transport.VialinkProtocol.Commands
{
    internal class NullCommand : AbstractCommand
    {
        public NullCommand() : base()
        {
        }
    }
}
