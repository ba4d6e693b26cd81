/*
 * Starts and stops serial port emulation through VspeApiWrapper and the native VSPE_API.dll entry
 * points declared in VspeApi. Each public call saves the current directory, switches to a
 * platform-specific runtimes folder, makes its native calls, then restores the saved directory in
 * a finally block. StartEmulator runs a fixed chain: version check, activation, initialization,
 * loading PortConfig.vspe from the startup directory, then start. A success flag is carried
 * through that chain, and the first failure message is reported.
 */
using System.Runtime.InteropServices;

namespace VirtualSerialPortEmulator;

public class VirtualSerialPortEmulator
{
    VspeApiWrapper Emulator { get; set; }
    /// <summary>
    /// Holds the directory that was current before the switch. RestoreWorkingDirectory returns to
    /// it, and StartEmulator looks for PortConfig.vspe in it.
    /// </summary>
    string StartupDirectory { get; set; }


    public VirtualSerialPortEmulator()
    {
        this.Emulator = new VspeApiWrapper();
    }

    /// <summary>
    /// The directory is saved before the switch, so a later restore works even if the switch
    /// throws. The relative target is resolved against the directory that is current at call time.
    /// </summary>
    void PrepareWorkingDirectory()
    {
        this.StartupDirectory = Directory.GetCurrentDirectory();

        if (Environment.Is64BitOperatingSystem)
        {
            System.Environment.CurrentDirectory = "runtimes/win-x64/native";
        }
        else
        {
            System.Environment.CurrentDirectory = "runtimes/win-x86/native";
        }

    }

    void RestoreWorkingDirectory()
    {
        System.Environment.CurrentDirectory = this.StartupDirectory;
    }

    public bool StartEmulator(out string error)
    {
        // Only the "success" sentinel is replaced, so the earliest failure message survives later
        // ones. For example, if activation fails, its error text stays even though the later steps
        // also report failures.
        var keepFirstError = (string errorMsg, string msg) =>
        {
            if (errorMsg == "success")
            {
                errorMsg = msg;
            }
            return errorMsg;
        };



        try
        {
            PrepareWorkingDirectory();

            error = "success";
            string versionInfo = this.Emulator.GetVersionInformation();
            // A null result passes this check; only a non-null empty string stops the start.
            if (versionInfo is not null && versionInfo == string.Empty)
            {
                error = "Couln't get version information";
                return false;
            }

            bool ok = this.Emulator.Activate("YOUR_VSPE_ACTIVATION_KEY");

            if (!ok)
            {
                error = this.Emulator.GetActivationError();
            }

            // The && chaining skips every later step once ok is false, so a failed step stops the
            // rest of the sequence.
            ok = ok && this.Emulator.Initialize();
            if (!ok)
            {
                error = keepFirstError(error, "unexpected error. Dispose all devices");
                // After a failure, all devices are destroyed and initialization is retried. ok is
                // then taken from the second Initialize call alone.
                this.Emulator.DestroyAllDevices();
                ok = this.Emulator.Initialize();
            }

            // This test runs after the working directory has been switched, so it builds the path
            // from StartupDirectory rather than from the current directory.
            ok = ok && File.Exists(Path.Combine(this.StartupDirectory, "PortConfig.vspe"));
            if (!ok)
            {
                error = keepFirstError(error, "Configurationfile PortConfig.vspe does not exist in " + this.StartupDirectory);
            }

            ok = ok && this.Emulator.LoadConfiguration(Path.Combine(this.StartupDirectory, "PortConfig.vspe"));
            if (!ok)
            {
                error = keepFirstError(error, "could not load PortConfig.vspe");
            }

            ok = ok && this.Emulator.StartEmulation();
            if (!ok)
            {
                error = keepFirstError(error, "could not start Emulator");
            }

            return ok;
        }
        catch (Exception ex)
        {
            error = ex.Message;
            return false;
        }
        finally
        {
            RestoreWorkingDirectory();
        }
    }

    public bool StopEmulator()
    {
        // This call sits outside the try, so if the switch throws, the exception propagates to the
        // caller.
        PrepareWorkingDirectory();

        try
        {
            // Short-circuit evaluation means devices are destroyed only if StopEmulation succeeds.
            return this.Emulator.StopEmulation() && this.Emulator.DestroyAllDevices();
        }
        finally
        {
            RestoreWorkingDirectory();
        }
    }
}


/// <summary>
/// The native functions use cdecl and ANSI strings. Each bool return is marshalled as a 4-byte
/// Win32 BOOL by default. String results come back as IntPtr, so callers must convert them to
/// managed strings themselves.
/// </summary>
internal static class VspeApi
{
    [DllImport("VSPE_API.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
    internal static extern bool vspe_activate(string key);

    [DllImport("VSPE_API.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
    internal static extern IntPtr vspe_get_activation_error();

    [DllImport("VSPE_API.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
    internal static extern bool vspe_initialize();

    [DllImport("VSPE_API.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
    internal static extern bool vspe_loadConfiguration(string name);

    [DllImport("VSPE_API.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
    internal static extern bool vspe_destroyAllDevices();

    [DllImport("VSPE_API.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
    internal static extern bool vspe_startEmulation();

    [DllImport("VSPE_API.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
    internal static extern bool vspe_stopEmulation();

    [DllImport("VSPE_API.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
    internal static extern void vspe_release();

    [DllImport("VSPE_API.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
    internal static extern IntPtr vspe_getVersionInformation();
    [DllImport("VSPE_API.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
    internal static extern int vspe_getDevicesCount();
    [DllImport("VSPE_API.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
    internal static extern int vspe_getDeviceIdByIdx(int idx);
    [DllImport("VSPE_API.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
    internal static extern int vspe_getDeviceIdByComPortIndex(int ComPortIdx);
    [DllImport("VSPE_API.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
    internal static extern bool vspe_getDeviceInfo(int deviceId,
        string name,
        string initString,
        int ok,
        int used);
}
