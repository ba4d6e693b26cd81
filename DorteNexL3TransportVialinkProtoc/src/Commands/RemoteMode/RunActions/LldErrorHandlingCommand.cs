/*
 * Internal run-action command that carries the chosen LldRecovery option.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.Commands.RemoteMode.RunActions
{
    internal class LldErrorHandlingCommand : SetRunActionCommand
    {
        public LldRecovery RecoveryOption { get; set; }
    }
}
