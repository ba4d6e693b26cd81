/*
 * Converts the system sensor reply frame to and from a GetSystemSensorValueCommand. The body holds
 * four voltage monitor readings and an MCU temperature reading as 16-bit values, which are copied
 * unchanged in both directions with no scaling or range checks.
 */
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using DorteNex.Utils;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;

internal class GetSystemSensorValueResponseBody: BinarySerializable
{
    public ushort VoltageMonitor3V { get; set; }
    
    public ushort VoltageMonitor5V { get; set; }
    
    public ushort VoltageMonitor12V { get; set; }
    public ushort VoltageMonitor24V { get; set; }
    
    public ushort TemperatureSensorMCU { get; set; }

    public GetSystemSensorValueResponseBody()
    {
    }
}

internal class GetSystemSensorValueResponse: BaseResponse
{
    public GetSystemSensorValueResponse()
    {
        Body = new GetSystemSensorValueResponseBody();
    }
    
    /// <summary>
    /// Returns false and leaves the body unchanged when the command is not a
    /// GetSystemSensorValueCommand or Body was replaced by another type.
    /// </summary>
    public override bool FromCommand(AbstractCommand command)
    {
        var commandSpecific = command as GetSystemSensorValueCommand;
        if (commandSpecific != null)
        {
            var body = Body as GetSystemSensorValueResponseBody;
            if (body != null)
            {
                body.VoltageMonitor3V = commandSpecific.VoltageMonitor3V;
                body.VoltageMonitor5V = commandSpecific.VoltageMonitor5V;
                body.VoltageMonitor12V = commandSpecific.VoltageMonitor12V;
                body.VoltageMonitor24V = commandSpecific.VoltageMonitor24V;
                body.TemperatureSensorMCU = commandSpecific.TemperatureSensorMCU;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// The factory creates a fresh command before any check, so on a false return the command is
    /// that unfilled object rather than null. All five readings are set before true is returned.
    /// </summary>
    public override bool ToCommand(out AbstractCommand command)
    {
        command = CommandFactory.CreateCommand(DorteNex.L3_Transport.VialinkProtocol.Command.GetSystemSensorValue);
        var body = Body as GetSystemSensorValueResponseBody;
        if (body != null)
        {
            GetSystemSensorValueCommand commandSpecific = command as GetSystemSensorValueCommand;
            if (commandSpecific != null)
            {
                commandSpecific.VoltageMonitor3V = body.VoltageMonitor3V;
                commandSpecific.VoltageMonitor5V = body.VoltageMonitor5V;
                commandSpecific.VoltageMonitor12V = body.VoltageMonitor12V;
                commandSpecific.VoltageMonitor24V = body.VoltageMonitor24V;
                commandSpecific.TemperatureSensorMCU = body.TemperatureSensorMCU;
                return true;
            }
        }

        return false;    }
}
