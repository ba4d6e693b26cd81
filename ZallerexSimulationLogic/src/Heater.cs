/*
 * Simulates a heater whose temperature moves toward a setpoint. Each Run step adds the
 * PidController output to CurrentTemperature, clamps it to Clipping, then raises PropertyChanged
 * so listeners can read the new state. SetTemperature only changes the setpoint, and the
 * temperature follows on later steps.
 */
using System;
using UTILS;

namespace ZallerexSimulationLogic
{
    public class Heater : TaskBase
    {
        public event PropertyChanged PropertyChanged;

        public struct Limits
        {
            public double Min { get; set; }
            public double Max { get; set; }
        }

        private PidController HeatController { get; set; }

        public double TemperatureSetpoint { get; set; }
        public double CurrentTemperature { get; set; }
        public Limits Clipping { get; set; }

        const double KP = 0.008;
        const double KI = 0.000;
        const double KD = 0.005;

        public Heater() : this(false) { }
        public Heater(bool suspended): base(100, true)
        {
            // The full double range means no clamping happens until a caller narrows Clipping.
            Clipping = new Limits() { Min = double.MinValue, Max = double.MaxValue };
            // Setpoint and temperature both start at 25, so the first steps see zero error.
            TemperatureSetpoint = CurrentTemperature = 25;
            HeatController = new PidController(KP, KI, KD);
            if (!suspended) base.Start();
        }

        protected override void Run()
        {
            // The output is added as a change rather than assigned, over a span of Cycle
            // milliseconds.
            CurrentTemperature += HeatController.Compute(TemperatureSetpoint, CurrentTemperature, new TimeSpan(0, 0, 0, 0, Cycle));
            if (CurrentTemperature > Clipping.Max) CurrentTemperature = Clipping.Max;
            if (CurrentTemperature < Clipping.Min) CurrentTemperature = Clipping.Min;
            PropertyChanged?.Invoke(this);
        }

        public void SetTemperature(double temperature)
        {
            TemperatureSetpoint = temperature;
        }
    }
}
