/*
 * Run-action command that adds tip-ejection and go-home choices to an abort.
 */
using DorteNex.L3_Transport.VialinkProtocol.Commands.RemoteMode.RunActions;

namespace DorteNex.L3_Transport.VialinkProtocol.Commands
{
    public class AbortCommand : SetRunActionCommand
    {
        public TipEjection TipEject { get; set; }

        public GotoHomePosition GotoHome { get; set; }
    }


}
