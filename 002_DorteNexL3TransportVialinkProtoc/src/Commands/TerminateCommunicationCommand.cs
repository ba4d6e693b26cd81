namespace DorteNex.L3_Transport.VialinkProtocol.Commands
{
    /// <summary>
    /// Has no payload. It is used for both ExitComMode and TerminateCommunication.
    /// </summary>
    internal class TerminateCommunicationCommand : Command.AbstractCommand
    {
        public TerminateCommunicationCommand() : base()
        {
        }
    }
}
