/*
 * Reuses every field and the text form of the HMI defaults command.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.Commands
{
    public class GetHmiDefaultsCommand : SetHmiDefaultsCommand
    {
        public GetHmiDefaultsCommand()
        {
        }
    }
}
