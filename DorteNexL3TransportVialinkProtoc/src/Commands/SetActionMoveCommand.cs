/*
 * Holds one absolute target position as an unsigned 16-bit value, printed after the base text.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.Commands
{
    public class SetActionMoveCommand : L3_Transport.Command.AbstractCommand
    {
        public ushort AbsolutePosition { get; set; }
        public override string ToString()
        {
            return $"{base.ToString()} -> " +
            $"AbsolutePosition: {AbsolutePosition} ";
        }
    }
}
