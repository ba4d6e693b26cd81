using System;
using System.IO.Ports;
using UTILS;

namespace DorteNex.L4_Driver.RS232 {
    public class RS232Driver : Loggable, IDevice<byte[]> {

        public event DataReceivedEvent<byte[]>? DataReceivedEvent;
        private SerialPort Port { get; set; }
        public bool IsOpen { get { return Port.IsOpen; } }

        public RS232Driver(string portName) {
            Port = new SerialPort(portName) {
                Parity = Parity.None,
                BaudRate = 115200,
                DataBits = 8,
                StopBits = StopBits.One,
                Handshake = Handshake.None,
                ReceivedBytesThreshold = 8 /*atualiza as variáveis do processo a cada 8 bytes recebidos*/,
                RtsEnable = false,
                DtrEnable = false,
                WriteBufferSize = 8 * 1024,
                WriteTimeout = 3 * 1000 /*segundos (http => 3s = 3000 ms)*/,
                ReadBufferSize = 8 * 1024 /*tamanho do buffer de leitura sugerido (http => 8K = 8192)*/,
                ReadTimeout = 3 * 1000 /*segundos (http => 3s = 3000 ms)*/
            };
            Port.DataReceived += Port_DataReceived;
            Port.ErrorReceived += Port_ErrorReceived;
            Port.Disposed += Port_Disposed;
        }

        private void Port_Disposed(object? sender, EventArgs e) {
            NotifyLogWarning(this, ILoggable.Level.Trace, $"Port {Port.PortName} was disposed ({e})");
            Close();
        }

        /// <summary>
        /// Any line error closes the port; the caller must call Open again to resume.
        /// </summary>
        private void Port_ErrorReceived(object? sender, SerialErrorReceivedEventArgs e) {
            NotifyLogWarning(this, ILoggable.Level.Trace, $"Port {Port.PortName} received an error event of type: {e.EventType}");
            Close();
        }

        /// <summary>
        /// Returns false without sending when the port is closed.
        /// </summary>
        public bool Write(byte[] data) {
            if (Port.IsOpen) {
                Port.Write(data, 0, data.Length);
                return true;
            } else {
                return false;
            }
        }

        private void Port_DataReceived(object? sender, SerialDataReceivedEventArgs e) {

            // Empty reads raise no event. This handler runs on the port's event thread, which
            // Receive blocks while it waits for the line to go quiet.
            if (sender is SerialPort && Receive(out byte[] array) && array.Length > 0) {
                DataReceivedEvent?.Invoke(array);
            }
        }

        /// <summary>
        /// Polls every 80 ms until the byte count stops growing, so one frame arriving in pieces is
        /// returned as one array. Example: 8 bytes, then 20 after a sleep, then 20 again, returns
        /// 20 bytes. Returns an empty array when nothing is pending, and false with an empty array
        /// when the port is closed meanwhile, for example by a line error.
        /// </summary>
        public bool Receive(out byte[] data) {
            try {
                int bytesToRead;
                do {
                    bytesToRead = Port.BytesToRead;
                    System.Threading.Thread.Sleep(80);
                } while ((Port.BytesToRead > bytesToRead));

                data = new byte[bytesToRead];
                return Port.Read(data, 0, bytesToRead) == bytesToRead;
            } catch (InvalidOperationException) {
                data = Array.Empty<byte>();
                return false;
            }
        }

        #region IDisposable Implementation

        private bool disposedValue;
        protected virtual void Dispose(bool disposing) {
            if (!disposedValue) {
                if (disposing) {
                    Port.Close();
                    Port.Dispose();
                }

                disposedValue = true;
            }
        }

        public void Dispose() {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        #endregion


        #region IDevice Implementation

        /// <summary>
        /// Open failures are logged and swallowed; the caller learns the outcome only from the
        /// returned IsOpen.
        /// </summary>
        public bool Open() {
            try {
                if (!IsOpen) Port.Open();
            } catch (Exception) {
                NotifyLogInfo(this, ILoggable.Level.Trace, $"Opening port ({Port.PortName} => {IsOpen})");
            }
            return IsOpen;
        }

        /// <summary>
        /// Always returns true, even when closing threw.
        /// </summary>
        public bool Close() {
            try {
                if (IsOpen) Port.Close();
            } catch (Exception) {
                NotifyLogInfo(this, ILoggable.Level.Trace, $"Closing port ({Port.PortName} => {IsOpen})");
            }
            return true;
        }

        #endregion
    }
}
