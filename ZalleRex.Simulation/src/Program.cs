/*
 * Reads --model and --port, builds a simulated Mag or HeatMag on that port, and echoes the log
 * events of the simulator and its slave link to the console. It then blocks until Ctrl+C or
 * SIGTERM and closes the slave. It exits with 2 on bad arguments and 0 after a stop.
 */
using System.Runtime.InteropServices;
using DorteNex.L2_Device.Communication;
using UTILS;
using ZalleRex.L2_Device;

namespace ZalleRex.Simulation;

/// <summary>
/// Starts a simulated module that answers a master on a serial port:
/// ZalleRex.Simulation --model Mag|HeatMag --port PORT
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        string model = null;
        string port = null;
        // Arguments are taken in pairs. An unpaired last one is ignored, unknown flags are
        // skipped, and a repeated flag keeps its later value.
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--model") model = args[i + 1];
            else if (args[i] == "--port") port = args[i + 1];
        }

        if (port == null || (model != "Mag" && model != "HeatMag"))
        {
            Console.Error.WriteLine("usage: ZalleRex.Simulation --model Mag|HeatMag --port PORT");
            return 2;
        }

        Mag simulator;
        SlaveDevice slave;
        if (model == "HeatMag")
        {
            var heatMag = new SimulatedHeatMag(port, false);
            (simulator, slave) = (heatMag, heatMag.SlaveVialinkDevice);
        }
        else
        {
            var mag = new SimulatedMag(port, false);
            (simulator, slave) = (mag, mag.SlaveVialinkDevice);
        }

        foreach (ILoggable source in new ILoggable[] { simulator, slave })
        {
            source.LogInfo += (sender, level, message) => Console.WriteLine($"INFO {level} {message}");
            source.LogWarning += (sender, level, message) => Console.WriteLine($"WARNING {level} {message}");
            source.LogException += (sender, level, message) => Console.WriteLine($"ERROR {level} {message}");
        }
        Console.WriteLine($"Simulated {model} on {port} ({(slave.Driver.IsOpen ? "open" : "not open")})");

        using var stop = new ManualResetEventSlim();
        // Cancelling the default termination keeps the process alive, so the code after Wait runs
        // and the slave is closed; SIGTERM is handled the same way below.
        Console.CancelKeyPress += (_, e) => { e.Cancel = true; stop.Set(); };
        using var sigterm = PosixSignalRegistration.Create(PosixSignal.SIGTERM, context => { context.Cancel = true; stop.Set(); });
        stop.Wait();

        slave.Close();
        Console.WriteLine("Stopped");
        return 0;
    }
}
