namespace ZallerexSimulationLogic
{
    /// <summary>
    /// PID controller: the output is the correction for the error setpoint - current, with the
    /// integral and derivative taken over the elapsed time in seconds. The output is not clamped.
    /// </summary>
    public class PidController
    {
        private readonly double _kp;
        private readonly double _ki;
        private readonly double _kd;
        private double _integral;
        private double? _lastError;

        public PidController(double kp, double ki, double kd)
        {
            _kp = kp;
            _ki = ki;
            _kd = kd;
        }

        public double Compute(double setpoint, double current, TimeSpan elapsed)
        {
            double dt = elapsed.TotalSeconds;
            double error = setpoint - current;
            _integral += error * dt;
            double derivative = _lastError.HasValue && dt > 0 ? (error - _lastError.Value) / dt : 0;
            _lastError = error;
            return _kp * error + _ki * _integral + _kd * derivative;
        }
    }
}
