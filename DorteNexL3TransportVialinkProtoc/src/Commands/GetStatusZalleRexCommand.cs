/*
 * Holds a status reply with motor and heater states, actual and target magnetic positions, an LED
 * logical position, three temperatures, an error code and the HMI lock flag. All numbers are raw
 * 16-bit values with no unit or scaling applied here.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.Commands
{
    public class GetStatusZalleRexCommand : L3_Transport.Command.AbstractCommand
    {
        public MotorState MotorState { get; set; }
        public HeaterState HeaterState { get; set; }
        public ushort ActualMagneticPosition { get; set; }
        public ushort TargetMagneticPosition { get; set; }
        public LogicalPositionForLed LogicalPositionForLed { get; set; }
        public ushort SampleTemperature { get; set; }
        public ushort FilteredSampleTemperature { get; set; }
        public ushort TargetTemperature { get; set; }
        public ushort SystemErrorCode { get; set; }
        public bool IsHMILocked { get; set; }

        public override string ToString()
        {
            // Printing order differs from declaration order: temperatures come first, then LED
            // position, motor, heater, magnet positions, lock and error. SystemErrorCode prints
            // under the label ErrorCode.
            return $"{base.ToString()} -> " +
            $"SampleTemperature: {SampleTemperature} " +
            $"FilteredSampleTemperature: {FilteredSampleTemperature} " +
            $"TargetTemperature: {TargetTemperature} " +
            $"LogialPositionForLED: {LogicalPositionForLed} " +
            $"Motor: {MotorState} " +
            $"HeaterState: {HeaterState} " +
            $"ActualMagneticPosition: {ActualMagneticPosition} " +
            $"TargetMagneticPosition: {TargetMagneticPosition} " +
            $"IsHMILocked: {IsHMILocked} " +
            $"ErrorCode: {SystemErrorCode} ";
        }
    }
}
