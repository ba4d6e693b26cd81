using DorteNex.Utils;
using UTILS;

namespace DorteNex.L4_Driver
{
    internal partial class NotConnectedDevice : Loggable, IDevice<byte[]>
    {
        /// <summary>
        /// Always reports open, so callers proceed as if connected, although no data ever arrives.
        /// </summary>
        public bool IsOpen
        {
            get
            {
                return true;
            }
        }

        public bool Open() => IsOpen;

        public bool Close() => true;

        public event RS232.DataReceivedEvent<byte[]>? DataReceivedEvent;
        public event RS232.DataReceivedEvent<byte[]>? DataWriteEvent;

        public bool Receive(out byte[] data)
        {
            // Returns a one-byte buffer rather than null, so callers that read data despite the
            // false result do not crash.
            data = new byte[1];
            return false;
        }

        bool IDevice<byte[]>.Write(byte[] data)
        {
            return true;
        }
    }
}
