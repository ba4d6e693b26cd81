/*
 * Test device that is always open. Each write raises DataWriteEvent with the written buffer and
 * returns true. Receive raises DataReceivedEvent with an empty array and returns false with null
 * data, so tests observe traffic only through the two events.
 */
using DorteNex.Utils;
using UTILS;

namespace DorteNex.L4_Driver
{
    internal partial class TestableDevice : Loggable, IDevice<byte[]>
    {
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
            data = null;
            DataReceivedEvent?.Invoke(Array.Empty<byte>());
            return false;
        }

        bool IDevice<byte[]>.Write(byte[] data)
        {
            DataWriteEvent?.Invoke(data);
            return true;
        }
    }
}
