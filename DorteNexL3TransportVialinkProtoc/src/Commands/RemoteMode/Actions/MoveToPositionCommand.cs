/*
 * Internal action command carrying a target position and a spacing. Y is signed, while X, Z and
 * Spacing are unsigned.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.Commands.RemoteMode.Actions
{
    internal class MoveToPositionCommand : SetActionCommand
    {
        public uint MoveXPosition { get; set; }

        public int MoveYPosition { get; set; }

        public uint MoveZPosition { get; set; }

        public uint Spacing { get; set; }
    }
}
