/*
 * Repeats Run on a background task, sleeping Cycle milliseconds between calls, until Terminate is
 * set or the CancellationTokenSource is cancelled. Construction starts the loop unless suspended
 * is true. Start first cancels and waits for any previous loop, then begins a fresh one with a new
 * token source. Stop only requests the end; the running Run and the sleep after it finish before
 * the loop checks again.
 */
namespace UTILS
{
    public abstract class TaskBase : Loggable, IDisposable
    {
        protected bool disposedValue;

        protected abstract void Run();

        private Task Worker { get; set; }
        protected CancellationTokenSource CancellationToken { get; set; }
        public int Cycle { get; set; }

        public void Start()
        {
            this.Stop();
            // Waiting here keeps two loops from calling Run at the same time.
            this.Worker?.Wait();
            this.CancellationToken = new CancellationTokenSource();
            this.Terminate = false;
            this.Worker = Task.Factory.StartNew(() => {
                while (!this.Terminate && !this.CancellationToken.IsCancellationRequested)
                {
                    // A failing Run is reported, and the loop goes on with the next cycle.
                    try
                    {
                        this.Run();
                    }
                    catch (Exception e)
                    {
                        this.NotifyLogException(this, ILoggable.Level.None, $"Exception in {this.GetType().Name} {e.Message}");
                        System.Diagnostics.Debugger.Break();
                    }
                    // Cycle is in milliseconds, so with the default 100 a Run taking 30 ms repeats
                    // about every 130 ms.
                    Thread.Sleep(Cycle);
                }
            }, this.CancellationToken.Token);
        }
        public void Stop()
        {
            this.CancellationToken.Cancel();
        }

        /// <summary>
        /// Reports WaitingToRun before the first Start, when no Worker exists yet.
        /// </summary>
        public TaskStatus Status => this.Worker?.Status ?? TaskStatus.WaitingToRun;
        public bool Terminate { get; set; }

        protected TaskBase()
            :this(100, false)
        {

        }
        protected TaskBase(int cycle, bool suspended)
        {
            this.Cycle = cycle;
            // The source must exist before Start, because Start calls Stop, which cancels the
            // current source.
            this.CancellationToken = new CancellationTokenSource();
            if (!suspended)
            {
                this.Start();
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Ends the loop after its current cycle.
                    this.Stop();
                    this.CancellationToken.Dispose();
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
