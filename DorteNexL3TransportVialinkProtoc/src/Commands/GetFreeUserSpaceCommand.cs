/*
 * Holds the free user space read back, as an unsigned 16-bit number.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.Commands
{
    public class GetFreeUserSpaceCommand : L3_Transport.Command.AbstractCommand
    {
        public ushort FreeUserSpace { get; set; }
        public GetFreeUserSpaceCommand() : base()
        {
        }
    }
}
