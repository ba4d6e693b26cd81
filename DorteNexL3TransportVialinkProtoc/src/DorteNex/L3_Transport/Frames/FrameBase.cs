/*
 * Binary frame that converts to and from an AbstractCommand, with each direction reporting success
 * as a bool.
 */
using DorteNex.Utils;
using DorteNex.L3_Transport.Command;

namespace DorteNex.L3_Transport.Frames
{
    public abstract class FrameBase : BinarySerializable
    {
        public abstract bool FromCommand(AbstractCommand command);
        public abstract bool ToCommand(out AbstractCommand command);
    }
}
