/*
 * Simulates a byte-array device endpoint: Write hands the same array to SlaveDataReceivedEvent
 * handlers synchronously on the caller's thread and returns true even with no subscribers. Open
 * and Close only log and set IsOpen, which Write never checks. Receive throws
 * NotSupportedException.
 */
using System;
using DorteNex.L4_Driver.RS232;
using UTILS;
using static UTILS.ILoggable;

namespace ZalleRex.L4_Driver.Simulation
{
    public class SlaveEndpoint : DorteNex.L4_Driver.IDevice<byte[]>
    {
        public bool IsOpen { get; private set; }

        public event DataReceivedEvent<byte[]> SlaveDataReceivedEvent;
        public event LogInfoEventHandler LogInfo;
        public event LogWarningEventHandler LogWarning;
        public event LogExceptionEventHandler LogException;
        public event DataReceivedEvent<byte[]> DataReceivedEvent;

        public bool Close()
        {
            LogInfo?.Invoke(this, Level.Info, "Simulated Port close");
            // Returning the assignment makes Close always report false and Open always report
            // true.
            return IsOpen = false;

        }

        public bool Open()
        {
            LogInfo?.Invoke(this, Level.Info, "Simulated Port open");
            return IsOpen = true;
        }

        public bool Receive(out byte[] data) => throw new NotSupportedException();

        /// <summary>
        /// The null-conditional invoke turns raising with no subscribers into a silent no-op.
        /// </summary>
        public void OnSlaveDataReceivedEvent(byte[] data) => SlaveDataReceivedEvent?.Invoke(data);
        public void OnDataReceivedEvent(byte[] data) => DataReceivedEvent?.Invoke(data);

        public bool Write(byte[] data)
        {
            OnSlaveDataReceivedEvent(data);

            return true;
        }

        #region IDisposable Support
        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            // Only the first Dispose call sets the flag; nothing else is released.
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion IDisposable Support
    }
}
