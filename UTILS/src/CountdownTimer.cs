/*
 * Counts a TimeSpan down in fixed steps driven by a repeating System.Timers.Timer. Each tick
 * subtracts the interval from Remaining and reports the new value through UpdateRemainingEvent.
 * Once Remaining reaches zero or less, the timer stops and ElapsedEvent fires. Stop pauses and
 * Start resumes from the current Remaining, which is set only in the constructor.
 */
namespace UTILS
{
    public class CountdownTimer : IDisposable
    {
        public event CountdownTimerElapsedEventHandler? ElapsedEvent;
        public event CountdownTimerUpdateRemainingEventHandler? UpdateRemainingEvent;

        private bool disposedValue;

        private System.Timers.Timer UpdateTimer { get; }
        public TimeSpan Remaining { get; private set; }
        public bool Elapsed => Remaining.TotalMilliseconds <= 0;
        public TimeSpan Duration { get; }

        private void UpdateTimer_Elapsed(object? sender, System.Timers.ElapsedEventArgs e)
        {
            // Only whole milliseconds of the interval are subtracted, so Remaining can drop below
            // zero: 250 ms counted in 100 ms steps goes 150, 50, -50 before stopping.
            this.Remaining -= new TimeSpan(0, 0, 0, 0, (int)Math.Truncate(this.UpdateTimer.Interval));
            // Handlers run on the timer's thread-pool thread, not on the thread that called Start.
            this.UpdateRemainingEvent?.Invoke(this, this.Remaining);
            // The timer stops at zero, so ElapsedEvent is raised once.
            if (this.Remaining.TotalMilliseconds <= 0)
            {
                this.UpdateTimer.Stop();
                this.ElapsedEvent?.Invoke(this);
            }
        }

        public CountdownTimer(TimeSpan duration)
            : this(duration, 100)
        {

        }
        public CountdownTimer(TimeSpan duration, int updateRateMs)
        {
            Duration = duration;
            Remaining = duration;
            // AutoReset keeps the timer ticking until the handler or Stop halts it.
            UpdateTimer = new System.Timers.Timer(updateRateMs) { AutoReset = true };
            UpdateTimer.Elapsed += UpdateTimer_Elapsed;
        }

        public void Start()
        {
            UpdateTimer.Start();
        }

        public void Stop()
        {
            UpdateTimer.Stop();
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    this.UpdateTimer.Stop();
                    this.UpdateTimer.Elapsed -= this.UpdateTimer_Elapsed;
                    this.UpdateTimer.Dispose();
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
