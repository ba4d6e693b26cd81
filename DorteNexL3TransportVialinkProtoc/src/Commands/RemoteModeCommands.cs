/*
 * Declares Continue and Pause as empty SetRunActionCommand subclasses and ErrorRecovery as an
 * empty SetActionCommand subclass. The factory can thus return a distinct type per action.
 */
using DorteNex.L3_Transport.VialinkProtocol.Commands.RemoteMode.RunActions;

namespace DorteNex.L3_Transport.VialinkProtocol.Commands
{
    internal class ContinueCommand : SetRunActionCommand
    {
        public ContinueCommand() : base()
        {
        }
    }

    internal class ErrorRecoveryCommand : SetActionCommand
    {
        public ErrorRecoveryCommand() : base()
        {
        }
    }

    internal class PauseCommand : SetRunActionCommand
    {
        public PauseCommand() : base()
        {
        }
    }
}
