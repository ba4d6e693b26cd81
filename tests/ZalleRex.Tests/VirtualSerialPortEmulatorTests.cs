/*
 * Places the emulator tests in a collection that runs without parallelization. It checks that an
 * emulator that is not activated refuses to start, reports why, and cannot be stopped. The test
 * saves the process's current directory, points it at the output folder while the emulator works,
 * and then restores it.
 */
namespace ZalleRex.Tests;

/// <summary>
/// The emulator switches the process's current directory, so its tests run alone.
/// </summary>
[CollectionDefinition(nameof(CurrentDirectory), DisableParallelization = true)]
public class CurrentDirectory
{
}

[Collection(nameof(CurrentDirectory))]
public class VirtualSerialPortEmulatorTests
{
    [Fact]
    public void Without_activation_the_emulator_neither_starts_nor_stops()
    {
        string before = Directory.GetCurrentDirectory();
        Directory.SetCurrentDirectory(AppContext.BaseDirectory);
        try
        {
            var emulator = new VirtualSerialPortEmulator.VirtualSerialPortEmulator();

            Assert.False(emulator.StartEmulator(out string error));
            Assert.Equal("VSPE_API stand-in: activation refused, the driver is not activated", error);
            // The current directory comes back without a trailing slash, so the expected value is
            // trimmed to match.
            Assert.Equal(AppContext.BaseDirectory.TrimEnd('/'), Directory.GetCurrentDirectory());
            Assert.False(emulator.StopEmulator());
        }
        finally
        {
            Directory.SetCurrentDirectory(before);
        }
    }
}
