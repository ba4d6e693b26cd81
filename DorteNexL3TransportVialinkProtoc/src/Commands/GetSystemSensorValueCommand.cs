/*
 * Holds five raw 16-bit readings: four voltage monitors and an MCU temperature sensor. They are
 * printed exactly as stored, with no scaling or unit.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.Commands
{
    public class GetSystemSensorValueCommand : L3_Transport.Command.AbstractCommand
    {
        public ushort VoltageMonitor3V { get; set; }
        public ushort VoltageMonitor5V { get; set; }
        public ushort VoltageMonitor12V { get; set; }
        public ushort VoltageMonitor24V { get; set; }
        public ushort TemperatureSensorMCU { get; set; }

        public override string ToString()
        {
            return $"{base.ToString()} -> " +
            $"VoltageMonitor3V: {VoltageMonitor3V} " +
            $"VoltageMonitor5V: {VoltageMonitor5V} " +
            $"VoltageMonitor12V: {VoltageMonitor12V} " +
            $"VoltageMonitor24V: {VoltageMonitor24V} " +
            $"TemperatureSensorMCU: {TemperatureSensorMCU}";
        }
    }
}
