/*
 * Exercises the device-level module classes against simulated modules in the same process. Each
 * test builds a simulator and connects a module to it through Connect. It then sends commands and
 * reads back either the module's parsed properties or the fields the simulator recorded. Connect
 * follows the port scan: it opens a generic connection, catches the first GetInfo reply, and asks
 * ConnectableModule for the class that matches the reported type. Values that change over time are
 * checked through Status, which requests a new status before each poll until a condition holds or
 * Wait.Until gives up.
 */
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using ZalleRex.L2_Device;

namespace ZalleRex.Tests;

public class ModuleTests
{
    /// <summary>
    /// Connects a module to the simulator's end of the in-memory cable, the way the GUI's port
    /// scan does: GetInfo first, then the class for the reported module type.
    /// </summary>
    private static AbstractMag Connect(Mag simulator)
    {
        var module = new ConnectableModule("COM_CONNECT");
        // Sharing the simulator's driver object joins the two ends of the in-memory cable, so the
        // generic module talks straight to the simulator.
        module.ComDevice.SetDriver(simulator.ComDevice.Driver);
        GetInfoCommand info = null;
        // The handler keeps only the first GetInfoCommand: any other command casts to null, and
        // ??= leaves info alone once it is set.
        module.ComDevice.CommandReceivedEvent += (_, command) => info ??= command as GetInfoCommand;
        // The handler is attached before the connection opens, because opening sends the GetInfo
        // whose reply fills info; if no reply has arrived when OpenConnection returns, info is
        // still null on the next line.
        module.OpenConnection();
        // The reported type picks the class: a HeatMag simulator yields HeatMag and a Mag
        // simulator yields Mag, and the generic module is handed over.
        return ConnectableModule.GetConnectedModule(info.ModuleType, module);
    }

    /// <summary>
    /// The condition reads properties that a status reply refreshes, so each poll first asks for a
    /// new status; the result is false if the condition never holds within Wait.Until's default
    /// 3000 ms.
    /// </summary>
    private static bool Status(AbstractMag mag, Func<AbstractMag, bool> condition)
        => Wait.Until(() => { mag.GetStatusZalleRex(); return condition(mag); });

    [Fact]
    public void Identify_gives_the_module_class_and_its_info()
    {
        // Assert.IsType returns the value already cast, so the HeatMag-typed reference is kept for
        // the checks below.
        var heatMag = Assert.IsType<HeatMag>(Connect(new SimulatedHeatMag("COM_H", true)));
        var mag = Connect(new SimulatedMag("COM_M", true));
        Assert.IsType<Mag>(mag);
        // A type that matches no module class, such as ModuleType.LAST, gives NullMag rather than
        // null or an exception.
        Assert.IsType<NullMag>(ConnectableModule.GetConnectedModule(ModuleType.LAST, new ConnectableModule("COM_N")));

        // Connect's GetInfo reply was caught on the generic module; these calls fill the typed
        // modules' own identity and version properties.
        heatMag.GetInfo();
        mag.GetInfo();
        // The HeatMag simulator's fixed identity; the same serial comes back in the serial-cable
        // test against the separate simulator program.
        Assert.Equal(("287454020", "TestOwner", "00", "Zallerex", "HEATMAG"), (heatMag.Serial, heatMag.Owner, heatMag.Hardware, heatMag.FirmwareType, heatMag.ModuleType));
        Assert.Equal((1, 2), (heatMag.Firmware.Major, heatMag.Firmware.Minor));
        Assert.Equal((1, 3), (heatMag.Bootloader.Major, heatMag.Bootloader.Minor));
        Assert.Equal("MAG", mag.ModuleType);
    }

    [Fact]
    public void Status_reports_the_simulated_module()
    {
        var mag = Connect(new SimulatedHeatMag("COM_H", true));
        // A fresh simulator sits at its setpoint with the magnets on target, and both states must
        // hold in the same status reply.
        Assert.True(Status(mag, m => m.HeaterState == nameof(HeaterState.TargetTemperatureReached) && m.MotorState == nameof(MotorState.TargetPosition)));

        Assert.Equal((0, 0), (mag.ActualMagneticPosition, mag.TargetMagneticPosition));
        // Sample and target temperature agree at 25, which matches the TargetTemperatureReached
        // state checked above.
        Assert.Equal((25, 25, 50), (mag.SampleTemperature, mag.TargetTemperature, mag.FilteredSampleTemperature));
        Assert.Equal(("Low", false, 0), (mag.LogicalPositionForLed, mag.HmiLockState, mag.SystemErrorCode));
        Assert.True(mag.MagnetsInitialized && mag.TempControlInitialized);
    }

    [Fact]
    public void Hmi_defaults_are_read_written_and_saved()
    {
        // The simulator is kept in a variable so that its recorded PersistentCategory can be
        // checked at the end.
        var simulator = new SimulatedHeatMag("COM_H", true);
        var mag = Connect(simulator);
        mag.GetHmiDefaults();
        // The simulator's defaults, read before anything is written.
        Assert.Equal((1, 2, 370, 540, 650, 30), (mag.LowMagneticPosition, mag.HighMagneticPosition, mag.TemperatureThreshold1, mag.TemperatureThreshold2, mag.TemperatureThreshold3, mag.MaximalFanPower));

        // Zero leaves a preset unchanged; the fan power travels as one byte, so 300 arrives as 44.
        mag.SetHmiDefaults(new AbstractMag.HmiDefaults { LowMagneticPosition = 5, HighMagneticPosition = 0, Temperature1 = 0, Temperature2 = 600, Temperature3 = 700, MaximalFanPower = 300 });
        // Saving is a separate command from setting; the simulator records which category it was
        // asked to save.
        mag.SaveParameterPersistently(PersistentCategory.setHmiDefaults);
        mag.GetHmiDefaults();

        // Traced: Low was written as 5; High and Temperature1 were sent as 0 and keep 2 and 370;
        // Temperature2 and Temperature3 take 600 and 700; the fan power reads 44.
        Assert.Equal((5, 2, 370, 600, 700, 44), (mag.LowMagneticPosition, mag.HighMagneticPosition, mag.TemperatureThreshold1, mag.TemperatureThreshold2, mag.TemperatureThreshold3, mag.MaximalFanPower));
        // The category arrives at the simulator as its enum member name.
        Assert.Equal(nameof(PersistentCategory.setHmiDefaults), simulator.PersistentCategory);
    }

    [Fact]
    public void A_move_reports_Moving_until_the_magnet_is_on_target()
    {
        var mag = Connect(new SimulatedMag("COM_M", true));
        // SetActionMove sets only the target, and the simulated magnet takes time to travel there.
        mag.SetActionMove(3);

        // Moving is checked first, so this relies on the move lasting longer than one poll of
        // Status.
        Assert.True(Status(mag, m => m.MotorState == nameof(MotorState.Moving)));
        Assert.Equal(3, mag.TargetMagneticPosition);
        Assert.True(Status(mag, m => m.MotorState == nameof(MotorState.TargetPosition)));
        // The actual position is compared only after TargetPosition has been reported, when it
        // equals the target of 3.
        Assert.Equal(3, mag.ActualMagneticPosition);
    }

    [Fact]
    public void The_Mag_simulator_reports_a_set_lock_and_Bluetooth_name()
    {
        var mag = Connect(new SimulatedMag("COM_M", true));
        mag.SetHmiLockState(true);
        // The name is read back through a separate GetBluetoothName request, not taken from the
        // set command.
        mag.SetBluetoothName("Bench 4");
        mag.GetBluetoothName();

        Assert.Equal("Bench 4", mag.BluetoothName);
        // The lock shows up on the module side only in a later status reply, so it is checked
        // through Status.
        Assert.True(Status(mag, m => m.HmiLockState));
    }

    [Fact]
    public void The_heater_state_follows_the_target_temperature()
    {
        var simulator = new SimulatedHeatMag("COM_H", true);
        var mag = Connect(simulator);

        // The simulator starts at 25: a setpoint of 30 means heating, 20 means cooling and 25
        // means reached. The second argument is the fan power.
        mag.SetActionTemperature(30, 20);
        Assert.True(Status(mag, m => m.HeaterState == nameof(HeaterState.TargetTemperatureNotReachedHeatingOperation)));
        Assert.Equal(30, mag.TargetTemperature);
        // The second argument of SetActionTemperature reaches the simulator as its
        // MaximalFanPower.
        Assert.Equal(20, simulator.MaximalFanPower);

        mag.SetActionTemperature(20, 20);
        Assert.True(Status(mag, m => m.HeaterState == nameof(HeaterState.TargetTemperatureNotReachedCoolingOperation)));
        mag.SetActionTemperature(25, 20);
        Assert.True(Status(mag, m => m.HeaterState == nameof(HeaterState.TargetTemperatureReached)));
    }

    [Fact]
    public void Settings_and_diagnostics_reach_the_module_and_come_back()
    {
        var simulator = new SimulatedHeatMag("COM_H", true);
        var mag = Connect(simulator);

        // The two flags set magnet and temperature-control initialization separately; true and
        // false come back in that order below.
        mag.SetActionInitialize(true, false);
        mag.SetHmiLockState(true);
        mag.SetServiceMode(true);
        mag.SetFactorySettings("4711", ModuleType.ZALLEREX_HEATMAG);
        mag.SetLed(WhiteLeds.MagneticLow, RGBLeds.Green);
        mag.SetThermalActuator(40, 60);
        // The simulator fields are asserted right after the sends without Wait, so each of these
        // commands has been handled by the time its call returns.
        Assert.Equal((true, false, true, true), (simulator.MagnetsInitialized, simulator.TempControlInitialized, simulator.HmiLockState, simulator.ServiceModeActive));
        Assert.Equal(("4711", "ZALLEREX_HEATMAG"), (simulator.Serial, simulator.ModuleType));
        Assert.Equal((WhiteLeds.MagneticLow, RGBLeds.Green, 40, 60), (simulator.WhiteLeds, simulator.RGBLeds, simulator.FanPWM, simulator.HeaterPWM));
        // The module's own view of the lock still comes from a status request.
        Assert.True(Status(mag, m => m.HmiLockState));
        mag.GetInfo();
        // GetInfo reads back the serial written by SetFactorySettings, which has replaced the
        // simulator's default.
        Assert.Equal("4711", mag.Serial);
        mag.SetFactorySettings("SN-42", ModuleType.ZALLEREX_HEATMAG);
        // A serial with letters and a hyphen is stored as given.
        Assert.Equal("SN-42", simulator.Serial);

        mag.SetBluetoothName("Bench 3");
        mag.GetBluetoothName();
        mag.SetCalibrationParameter(-7);
        mag.GetCalibrationParameter();
        mag.GetSensorState();
        mag.GetCycleCounterValue();
        mag.CheckFanSpeed(1000);
        // The calibration value is negative, and it comes back as the same signed short.
        Assert.Equal(("Bench 3", (short)-7), (mag.BluetoothName, mag.CalibrationParameterMagneticPosition));
        // Button state, home sensor and the counters are fixed answers from the simulator.
        Assert.Equal((Buttons.OnOff, true), (mag.ButtonState, mag.IsHomeSensorStateActive));
        Assert.Equal((12u, 146u, 561u, 8u), (mag.CounterHeatingActivation, mag.CounterCoolingActivation, mag.CounterErrors, mag.CounterTotalOnTime));
        Assert.Equal(FanSpeed.Fan1SameOrHigherThanExpected, mag.FanSpeed);
    }

    [Fact]
    public void Commands_the_simulator_does_not_answer_end_in_Timeout()
    {
        var mag = Connect(new SimulatedHeatMag("COM_H", true));
        // A 50 ms answer timeout lets each unanswered command time out well within Wait.Until's
        // 3000 ms.
        mag.ComDevice.AnswerTimeoutMs = 50;
        var timedOut = new List<AbstractCommand>();
        // Timed-out commands come back through CommandReceivedEvent with State Timeout. The list
        // is locked because this handler and the polling loop may run on different threads.
        mag.ComDevice.CommandReceivedEvent += (_, command) =>
        {
            if (command.State == AbstractCommand.CommandState.Timeout) lock (timedOut) timedOut.Add(command);
        };

        // Each action is paired with the class name of the command it sends; the name is used to
        // find that command among the timed-out ones.
        var commands = new (Action send, string name)[]
        {
            (mag.PowerOff, "PowerOffCommand"),
            (mag.TerminateCommunication, "TerminateCommunicationCommand"),
            (mag.ResetIntoBootloader, "ResetIntoBootloaderCommand"),
            (mag.ResetError, "ErrorRecoveryCommand"),
            (() => mag.SetBuzzer(true), "SetBuzzerCommand"),
        };
        foreach (var (send, name) in commands)
        {
            send();
            // Each send waits until its own command has timed out before the next one goes out;
            // the name is the message if the assert fails.
            Assert.True(Wait.Until(() => { lock (timedOut) return timedOut.Any(c => c.GetType().Name == name); }), name);
        }
    }
}
