/*
 * Holds the HMI defaults: low and high magnetic positions, three target temperatures and a maximal
 * fan power, all raw unsigned 16-bit values. GetHmiDefaultsCommand inherits these fields and
 * ToString, so a field added here also appears in read-back results.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.Commands
{
    public class SetHmiDefaultsCommand : L3_Transport.Command.AbstractCommand
    {
        public ushort LowMagneticPosition { get; set; }
        public ushort HighMagneticPosition { get; set; } 
        public ushort TargetTemperature1 { get; set; } 
        public ushort TargetTemperature2 { get; set; } 
        public ushort TargetTemperature3 { get; set; } 
        public ushort MaximalFanPower { get; set; }

        public override string ToString()
        {
            return $"{base.ToString()} -> " +
            $"LowMagneticPosition: {LowMagneticPosition} " +
            $"HighMagneticPosition: {HighMagneticPosition} " +
            $"TargetTemperature1: {TargetTemperature1} " +
            $"TargetTemperature2: {TargetTemperature2} " +
            $"TargetTemperature3: {TargetTemperature3} " +
            $"MaximalFanPower: {MaximalFanPower} ";
        }
    }
}
