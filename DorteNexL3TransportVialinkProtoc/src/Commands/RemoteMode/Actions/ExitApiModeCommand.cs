/*
 * Action command with no fields of its own beyond SetActionCommand.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.Commands.RemoteMode.Actions
{
    public class ExitApiModeCommand : SetActionCommand
    {
    }
}
