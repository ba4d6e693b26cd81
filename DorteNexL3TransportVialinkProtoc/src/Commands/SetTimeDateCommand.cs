/*
 * Command carrying a single DateTime value to be set.
 */
using System;

namespace DorteNex.L3_Transport.VialinkProtocol.Commands
{
    public class SetTimeDateCommand : L3_Transport.Command.AbstractCommand
    {
        public DateTime TimeDate { get; set; }
    }
}
