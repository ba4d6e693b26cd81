/*
 * Simulates a magnet position driven by a LinearController. SetPosition only changes the setpoint,
 * and each Run step advances the controller by a fixed 100 ms and raises PropertyChanged. Both
 * position properties read straight from the controller.
 */
using System;
using UTILS;

namespace ZallerexSimulationLogic
{
    public class Magnet : TaskBase
    {
        private const double GRADIENT = 6;
        public event PropertyChanged PropertyChanged;

        private LinearController MagController { get; set; }
        public double CurrentPosition => MagController.Current;
        public double TargetPosition => MagController.Setpoint;

        public Magnet() : this(false) { }
        public Magnet(bool suspended): base(100, true) 
        {
            MagController = new LinearController(GRADIENT, 0);
            if (!suspended) base.Start();
        }

        protected override void Run()
        {
            MagController.Compute(new TimeSpan(0, 0, 0, 0, 100));
            PropertyChanged?.Invoke(this);
        }

        public void SetPosition(double position)
        {
            MagController.Setpoint = position;
        }
    }
}
