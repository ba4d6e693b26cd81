/*
 * Holds one flag that locks or unlocks the HMI, printed after the base text.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.Commands
{
    public class SetHmiLockStateCommand : L3_Transport.Command.AbstractCommand
    {
        public bool IsLocked { get; set; }

        public override string ToString()
        {
            return $"{base.ToString()} -> " +
            $"IsLocked: {IsLocked} ";
        }
    }
}
