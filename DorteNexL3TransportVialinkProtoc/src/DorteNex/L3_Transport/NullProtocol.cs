/*
 * Fallback protocol that does nothing. Every assemble and parse call returns false, assemble calls
 * hand back null data, and SetFrameFactory ignores its argument, so FrameFactory stays null.
 */
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.Frames;
using DorteNex.Utils;
using UTILS;

namespace DorteNex.L3_Transport
{
    internal class NullProtocol : Loggable, IProtocol<byte[], AbstractCommand>
    {
        public bool Assemble(AbstractCommand command, out byte[]? data)
        {
            data = null;
            return false;
        }

        /// <summary>
        /// This single-command overload is separate from the list overload below; it always yields
        /// a null command and false.
        /// </summary>
        public bool ParseRequest(byte[] data, out AbstractCommand? command)
        {
            command = null;
            return false;
        }

        public IFrameFactory FrameFactory => null;

        public void SetFrameFactory<TRequestHeader, TResponseHeader>(IFrameFactory<TRequestHeader, TResponseHeader> factory)
            where TRequestHeader : BinarySerializable
            where TResponseHeader : BinarySerializable
        {
        }

        public bool AssembleRequest(AbstractCommand command, out byte[] data) => Assemble(command, out data);

        public bool AssembleResponse(AbstractCommand command, out byte[] data) => Assemble(command, out data);

        /// <summary>
        /// The out list is a new empty list rather than null, so a caller may iterate it even
        /// though the call reports failure.
        /// </summary>
        public bool ParseRequest(byte[] data, out List<AbstractCommand> commands)
        {
            commands = new List<AbstractCommand>();
            return false;
        }

        public bool ParseResponse(byte[] data, out List<AbstractCommand> commands) => ParseRequest(data, out commands);
    }
}
