/*
 * Converts the ZalleRex status reply frame to and from a GetStatusZalleRexCommand. The body holds
 * the motor and heater state, the actual and target magnetic positions, an LED position, the
 * sample, filtered and target temperatures, a lock state and a system error code. Enum fields
 * cross between the frame's own enums and the protocol namespace enums by numeric value, and the
 * lock flag travels as an HmiLockState value rather than a bool.
 */
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using DorteNex.Utils;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;

internal class GetStatusZalleRexResponseBody : BinarySerializable
{
    public MotorState MotorState { get; set; }
    public HeaterState HeaterState { get; set; }
    public ushort ActualMagneticPosition { get; set; }

    public ushort TargetMagneticPosition { get; set; }
    public LogicalPositionForLed LogicalPositionForLed { get; set; }

    public ushort SampleTemperature { get; set; }

    public ushort FilteredSampleTemperature { get; set; }
    public ushort TargetTemperature { get; set; }

    public HmiLockState LockState { get; set; }
    public ushort SystemErrorCode { get; set; }


    public GetStatusZalleRexResponseBody()
    {
    }
}
internal class GetStatusZalleRexResponse: BaseResponse
{
    public GetStatusZalleRexResponse()
    {
        Body = new GetStatusZalleRexResponseBody();
    }

    /// <summary>
    /// Returns false when the command is not a GetStatusZalleRexCommand. In that case no body field
    /// changes.
    /// </summary>
    public override bool FromCommand(AbstractCommand command)
    {
        var commandSpecific = command as GetStatusZalleRexCommand;
        if (commandSpecific != null )
        {
            var body = Body as GetStatusZalleRexResponseBody;
            if (body != null)
            {
                // Each state enum is narrowed through byte first, so only the low eight bits of
                // the command's value reach the frame.
                body.MotorState = (MotorState)((byte)commandSpecific.MotorState);
                body.HeaterState = (HeaterState)((byte)commandSpecific.HeaterState);
                body.ActualMagneticPosition = commandSpecific.ActualMagneticPosition;
                body.TargetMagneticPosition = commandSpecific.TargetMagneticPosition;
                body.LogicalPositionForLed = (LogicalPositionForLed)((byte)commandSpecific.LogicalPositionForLed);
                body.SampleTemperature = commandSpecific.SampleTemperature;
                body.FilteredSampleTemperature = commandSpecific.FilteredSampleTemperature;
                body.TargetTemperature = commandSpecific.TargetTemperature;
                // A locked HMI maps to HmiLocked, and anything else maps to HmiUnlocked.
                body.LockState = (commandSpecific.IsHMILocked ? HmiLockState.HmiLocked: HmiLockState.HmiUnlocked);
                body.SystemErrorCode = commandSpecific.SystemErrorCode;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// The command comes from the factory before the checks and stays assigned even when the method
    /// returns false because Body or the command has the wrong type.
    /// </summary>
    public override bool ToCommand(out AbstractCommand command)
    {
        command = CommandFactory.CreateCommand(DorteNex.L3_Transport.VialinkProtocol.Command.GetStatusZalleRex);
        var body = Body as GetStatusZalleRexResponseBody;
        if (body != null)
        {
            GetStatusZalleRexCommand commandSpecific = command as GetStatusZalleRexCommand;
            if (commandSpecific != null)
            {
                commandSpecific.MotorState = (DorteNex.L3_Transport.VialinkProtocol.MotorState) body.MotorState;
                commandSpecific.HeaterState = (DorteNex.L3_Transport.VialinkProtocol.HeaterState) body.HeaterState;
                // Positions, temperatures and the error code copy over as raw 16-bit values, with
                // no scaling in either direction.
                commandSpecific.ActualMagneticPosition = body.ActualMagneticPosition;
                commandSpecific.TargetMagneticPosition = body.TargetMagneticPosition;
                commandSpecific.LogicalPositionForLed = (DorteNex.L3_Transport.VialinkProtocol.LogicalPositionForLed) body.LogicalPositionForLed;
                commandSpecific.SampleTemperature = body.SampleTemperature;
                commandSpecific.FilteredSampleTemperature = body.FilteredSampleTemperature;
                commandSpecific.TargetTemperature = body.TargetTemperature;
                // Only HmiLocked reads as locked; HmiUnlocked and any other stored value read as
                // unlocked.
                commandSpecific.IsHMILocked = (body.LockState == HmiLockState.HmiLocked);
                commandSpecific.SystemErrorCode = body.SystemErrorCode;
                return true;
            }
        }

        return false;    }
}
