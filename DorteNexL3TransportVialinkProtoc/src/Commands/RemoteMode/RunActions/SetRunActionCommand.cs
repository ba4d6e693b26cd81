/*
 * Base for run-action commands. It holds the RunActionType, and its ToString shows the type name
 * twice: once with the state and once with the action type.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.Commands.RemoteMode.RunActions
{
    public class SetRunActionCommand : L3_Transport.Command.AbstractCommand
    {
        public RunActionType RunActionType { get; set; }
        public override string ToString()
        {
            return $"{base.ToString()}, {GetType().Name} ({RunActionType})";
        }
    }
}
