namespace ZallerexSimulationLogic
{
    /// <summary>
    /// Ramp: each Compute moves Current toward Setpoint by at most gradient per second of the
    /// elapsed time.
    /// </summary>
    public class LinearController
    {
        private readonly double _gradient;

        public double Current { get; private set; }
        public double Setpoint { get; set; }

        public LinearController(double gradient, double start)
        {
            _gradient = gradient;
            Current = Setpoint = start;
        }

        public double Compute(TimeSpan elapsed)
        {
            double step = _gradient * elapsed.TotalSeconds;
            double difference = Setpoint - Current;
            Current = Math.Abs(difference) <= step ? Setpoint : Current + Math.Sign(difference) * step;
            return Current;
        }
    }
}
