/*
 * Internal run-action command with no fields beyond the inherited RunActionType.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.Commands.RemoteMode.RunActions
{
    internal class StateRetryCommand : SetRunActionCommand
    {
    }
}
