using DorteNex.L3_Transport.Command;
using DorteNex.Utils;
using UTILS;

namespace DorteNex.L3_Transport
{
    internal class NullProtocol : Loggable, IProtocol
    {
        /// <summary>
        /// Always fails with null output, so using an unknown protocol cannot send anything.
        /// </summary>
        public bool Assemble(AbstractCommand command, out byte[]? data)
        {
            data = null;
            return false;
        }

        public bool ParseRequest(byte[] data, out AbstractCommand? command)
        {
            command = null;
            return false;
        }
    }
}
