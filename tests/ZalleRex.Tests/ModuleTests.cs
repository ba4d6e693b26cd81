using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol;
using ZalleRex.L2_Device;

namespace ZalleRex.Tests;

public class ModuleTests
{
    [Fact]
    public void Identify_HeatMag()
    {
        var mag = new SimulatedHeatMag("COM_T1", true);
        mag.GetInfo();
        Assert.True(Wait.Until(() => mag.ModuleType == "HEATMAG"));
        Assert.Equal("HEATMAG", mag.ModuleType);
        Assert.NotNull(mag.Serial);
        Assert.NotNull(mag.Owner);
        Console.WriteLine($"{mag.Serial} {mag.Owner} {mag.Firmware} {mag.Hardware} {mag.Bootloader} {mag.FirmwareType}");
        mag.GetHmiDefaults();
        Assert.True(Wait.Until(() => mag.LowMagneticPosition != 0));
        Console.WriteLine($"{mag.LowMagneticPosition} {mag.HighMagneticPosition} {mag.TemperatureThreshold1} {mag.TemperatureThreshold2} {mag.TemperatureThreshold3} {mag.MaximalFanPower}");
    }
}
