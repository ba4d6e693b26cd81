/*
 * Runs the standalone simulator program as a separate process and talks to it with a real HeatMag
 * over a serial port. The external socat process links two pseudo-terminals, which appear as
 * symlinks in a temporary folder. The simulator opens one end and the HeatMag opens the other.
 */
using System.Diagnostics;
using ZalleRex.L2_Device;

namespace ZalleRex.Tests;

public class SimulationProgramTests
{
    [Fact]
    public void The_simulator_program_answers_a_HeatMag_over_a_serial_cable()
    {
        string folder = Directory.CreateTempSubdirectory().FullName;
        string simulatorPort = Path.Combine(folder, "ttyV0"), masterPort = Path.Combine(folder, "ttyV1");
        using var cable = Process.Start("socat", $"pty,raw,echo=0,link={simulatorPort} pty,raw,echo=0,link={masterPort}");
        string program = Path.Combine(AppContext.BaseDirectory, "ZalleRex.Simulation.dll");
        using var simulator = Process.Start(new ProcessStartInfo("dotnet", $"{program} --model HeatMag --port {simulatorPort}") { RedirectStandardOutput = true });
        try
        {
            Assert.True(Wait.Until(() => File.Exists(simulatorPort) && File.Exists(masterPort)));
            // The simulator's first output line names the model and the port it opened.
            Assert.StartsWith($"Simulated HeatMag on {simulatorPort} (open)", simulator.StandardOutput.ReadLine());

            var mag = new HeatMag(masterPort);
            Assert.True(mag.ComDevice.Open());
            mag.GetInfo();
            // Replies travel over a real port here, so each check waits up to 5000 ms instead of
            // the default.
            Assert.True(Wait.Until(() => mag.ModuleType == "HEATMAG", 5000));
            mag.GetHmiDefaults();
            Assert.True(Wait.Until(() => mag.TemperatureThreshold3 == 650, 5000));
            Assert.Equal(("287454020", 1, 2), (mag.Serial, mag.LowMagneticPosition, mag.HighMagneticPosition));
            mag.ComDevice.Close();
        }
        finally
        {
            // Both child processes are killed in finally, so a failing assert does not leave them
            // running.
            Process.GetProcessById(simulator.Id).Kill();
            Process.GetProcessById(cable.Id).Kill();
        }
    }
}
