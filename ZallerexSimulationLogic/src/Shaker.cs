/*
 * Simulates a shaker whose speed follows a LinearController toward TargetSpeed, stepped by a fixed
 * 100 ms in each Run and reported through PropertyChanged. An optional duration starts a
 * CountdownTimer whose elapsed event sets the speed back to zero.
 */
using System;
using UTILS;

namespace ZallerexSimulationLogic
{
    public class Shaker : TaskBase
    {
        private const double GRADIENT = 2000;
        public event PropertyChanged PropertyChanged;

        private LinearController ShakerAcceleration { get; set; }
        /// <summary>
        /// The cast truncates toward zero, so 1499.7 reads as 1499.
        /// </summary>
        public int CurrentSpeed => (int)ShakerAcceleration.Current;

        public int TargetSpeed { get; set; }
        public CountdownTimer Duration { get; set; }

        public Shaker() : this(false) { }
        public Shaker(bool suspended) : base(100, true)
        {
            ShakerAcceleration = new LinearController(GRADIENT, 0);
            if (!suspended) base.Start();
        }

        protected override void Run()
        {
            ShakerAcceleration.Compute(new TimeSpan(0, 0, 0, 0, 100));
            PropertyChanged?.Invoke(this);
        }

        public void SetSpeedAndDuration(int speed)
        {
            SetSpeedAndDuration(speed, null);
        }

        public void SetSpeedAndDuration(int speed, TimeSpan? duration)
        {
            // Any running timer is cancelled and disposed first, so a new call replaces an earlier
            // duration; without a duration the speed holds until changed.
            StopTimer();
            TargetSpeed = speed;
            ShakerAcceleration.Setpoint = speed;
            if (duration.HasValue)
            {
                Duration = new CountdownTimer(duration.Value);
                Duration.ElapsedEvent += StopShaker;
                Duration.Start();
            }
        }

        private void StopTimer()
        {
            if (Duration != null)
            {
                Duration.ElapsedEvent -= StopShaker;
                Duration.Stop();
                Duration.Dispose();
                Duration = null;
            }
        }

        private void StopShaker(object sender)
        {
            // Setting zero already clears the timer, so the following StopTimer finds Duration
            // null.
            SetSpeedAndDuration(0);
            StopTimer();
        }
    }
}
