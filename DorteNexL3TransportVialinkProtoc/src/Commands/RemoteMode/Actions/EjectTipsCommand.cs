/*
 * Internal action command that adds an eject position to the inherited action fields.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.Commands.RemoteMode.Actions
{
    internal class EjectTipsCommand : SetActionCommand
    {
        public EjectPosition EjectPosition { get; set; }
    }
}
