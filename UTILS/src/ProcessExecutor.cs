/*
 * Starts a given Process during construction and relays its events. The output handler is attached
 * before Start only when StartInfo redirects standard output, and the exit handler only when
 * EnableRaisingEvents is set, so no early output or exit is missed. Each output line is stored in
 * ReceivedData and passed on through DataReceived. Dispose kills the process, detaches both
 * handlers and disposes it.
 */
using System.Diagnostics;

namespace UTILS
{
    public class ProcessExecutor : ILoggable, IDisposable
    {
        private bool disposedValue;

        public event EventHandler? Exited;
        public event DataReceivedEventHandler? DataReceived;
        public event LogInfoEventHandler? LogInfo;
        public event LogWarningEventHandler? LogWarning;
        public event LogExceptionEventHandler? LogException;

        public Process Process { get; }
        public List<string> ReceivedData { get; set; }

        private void Process_OutputDataReceived(object? sender, DataReceivedEventArgs e)
        {
            // A null Data marks the end of the output stream and is neither stored nor forwarded.
            if (e?.Data != null)
            {
                this.ReceivedData.Add(e.Data);
                this.DataReceived?.Invoke(sender, e);
            }
        }

        private void Process_Exited(object? sender, EventArgs e)
        {
            this.Exited?.Invoke(sender, e);
        }

        /// <summary>
        /// The constructor blocks until the process exits or the given milliseconds pass.
        /// </summary>
        public ProcessExecutor(Process process, int milliseconds)
            : this(process)
        {
            this.WaitForExit(milliseconds);
        }

        public ProcessExecutor(Process process)
        {
            this.Process = process;
            this.ReceivedData = new List<string>();

            if (this.Process.StartInfo.RedirectStandardOutput)
            {
                this.Process.OutputDataReceived += Process_OutputDataReceived;
            }

            if (this.Process.EnableRaisingEvents)
            {
                this.Process.Exited += Process_Exited;
            }

            this.Process.Start();
            LogInfo?.Invoke(this, ILoggable.Level.None, $"Started external process: {Process.ProcessName})");

            // Asynchronous line reading can only begin after the process has started.
            if (process.StartInfo.RedirectStandardOutput)
            {
                process.BeginOutputReadLine();
            }
        }

        public void WriteLineToStdInput(string value)
        {
            // StandardInput is available only when StartInfo redirects standard input.
            this.Process.StandardInput.WriteLine(value);
        }

        public void WaitForExit(int milliseconds)
        {
            // Returns after at most the given milliseconds even if the process is still running.
            this.Process.WaitForExit(milliseconds);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    this.Process?.Kill();
                    this.Process.OutputDataReceived -= Process_OutputDataReceived;
                    this.Process.Exited -= Process_Exited;
                    this.Process.Dispose();
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
