/*
 * Tests the simulation parts Heater, Magnet and Shaker. Each runs its own loop, raises
 * PropertyChanged as its value steps toward a target, and is stopped at the end. Listeners record
 * the values seen, so the tests check the path as well as the end point.
 */
using ZallerexSimulationLogic;

namespace ZalleRex.Tests;

public class SimulationLogicTests
{
    [Fact]
    public void Heater_moves_toward_the_setpoint_and_stays_inside_the_clipping()
    {
        // Clipping with Min 20 and Max 27 caps the heater below the setpoint of 60, so it settles
        // at 27; the recorded values start above 25 and stay between 25 and 27.
        var heater = new Heater(true) { Cycle = 5, Clipping = new Heater.Limits { Min = 20, Max = 27 } };
        var seen = new List<double>();
        heater.PropertyChanged += _ => { lock (seen) seen.Add(heater.CurrentTemperature); };
        heater.SetTemperature(60);
        heater.Start();

        Assert.True(Wait.Until(() => heater.CurrentTemperature == 27));
        heater.Stop();
        lock (seen)
        {
            Assert.True(seen[0] > 25);
            Assert.All(seen, t => Assert.InRange(t, 25, 27));
        }
    }

    [Fact]
    public void Magnet_reaches_a_position_at_the_ramp_rate()
    {
        var magnet = new Magnet();
        var positions = new List<double> { 0 };
        magnet.PropertyChanged += _ => { lock (positions) positions.Add(magnet.CurrentPosition); };
        magnet.SetPosition(2);

        Assert.True(Wait.Until(() => magnet.CurrentPosition == 2));
        magnet.Stop();
        lock (positions)
        {
            // Starting from the recorded 0, every step toward 2 rises by at most 0.6, plus a small
            // margin for rounding.
            for (int i = 1; i < positions.Count; i++)
                Assert.InRange(positions[i] - positions[i - 1], 0, 0.6 + 1e-9);
        }
    }

    [Fact]
    public void Shaker_ramps_to_the_speed_and_stops_when_its_duration_ends()
    {
        var shaker = new Shaker();
        int highest = 0;
        shaker.PropertyChanged += _ => highest = Math.Max(highest, shaker.CurrentSpeed);
        shaker.SetSpeedAndDuration(400, TimeSpan.FromMilliseconds(500));

        Assert.True(Wait.Until(() => highest == 400));
        // Once the 500 ms duration ends, the target and current speed drop to 0 and Duration is
        // cleared to null.
        Assert.True(Wait.Until(() => shaker.TargetSpeed == 0 && shaker.CurrentSpeed == 0));
        Assert.Null(shaker.Duration);
        shaker.Stop();
    }
}
