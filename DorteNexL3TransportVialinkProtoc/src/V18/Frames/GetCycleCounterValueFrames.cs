/*
 * Carries the device's usage counters from a cycle counter query. The request frame has no payload
 * and adds nothing to EmptyRequest. The reply body holds eighteen uint fields. The response copies
 * the eleven named counters between the body and a GetCycleCounterValue command: FromCommand
 * builds a reply from a command, and ToCommand turns a body into a command. Both return false when
 * either side is not of the expected type.
 */
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using DorteNex.L3_Transport.VialinkProtocol.Commands.ExternalModules;
using DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using DorteNex.Utils;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;

/// <summary>
/// Unlike the other query requests in this folder, this one does not override ToCommand, so its
/// command conversion is whatever EmptyRequest provides.
/// </summary>
internal class GetCycleCounterValueRequest : EmptyRequest
{

}

internal class GetCycleCounterValueResponseBody : BinarySerializable
{
    public uint CounterHeatingActivation { get; set; }
    public uint CounterCoolingActivation { get; set; }
    public uint TimeHeatingActivation { get; set; }
    public uint TimeCoolingActivation { get; set; }
    public uint CounterMotorActivation { get; set; }
    public uint CounterPersistentSavings { get; set; }
    public uint CounterErrors { get; set; }
    public uint CounterOnOffButtonPresses { get; set; }
    public uint CounterPositionButtonPresses { get; set; }
    public uint CounterTemperatureButtonPresses { get; set; }
    public uint CounterTotalOnTime { get; set; }
    /// <summary>
    /// Reserve1 to Reserve7 are never copied to or from the command. On a reply built by
    /// FromCommand they keep their default of 0, and values held in them are dropped by ToCommand.
    /// </summary>
    public uint Reserve1 { get; set; }
    public uint Reserve2 { get; set; }
    public uint Reserve3 { get; set; }
    public uint Reserve4 { get; set; }
    public uint Reserve5 { get; set; }
    public uint Reserve6 { get; set; }
    public uint Reserve7 { get; set; }
}

internal class GetCycleCounterValueResponse : BaseResponse
{
    public GetCycleCounterValueResponse()
    {
        Body = new GetCycleCounterValueResponseBody();
    }

    /// <summary>
    /// Copies field by field. A new counter needs a matching line here and in ToCommand, or it
    /// stays 0 on one side.
    /// </summary>
    public override bool FromCommand(AbstractCommand command)
    {
        if (command is GetCycleCounterValueCommand cmd)
        {
            if (Body is GetCycleCounterValueResponseBody body)
            {
                body.CounterHeatingActivation = cmd.CounterHeatingActivation;
                body.CounterCoolingActivation = cmd.CounterCoolingActivation;
                body.TimeHeatingActivation = cmd.TimeHeatingActivation;
                body.TimeCoolingActivation = cmd.TimeCoolingActivation;
                body.CounterMotorActivation = cmd.CounterMotorActivation;
                body.CounterPersistentSavings = cmd.CounterPersistentSavings;
                body.CounterErrors = cmd.CounterErrors;
                body.CounterOnOffButtonPresses = cmd.CounterOnOffButtonPresses;
                body.CounterPositionButtonPresses = cmd.CounterPositionButtonPresses;
                body.CounterTemperatureButtonPresses = cmd.CounterTemperatureButtonPresses;
                body.CounterTotalOnTime = cmd.CounterTotalOnTime;
                return true;
            }
        }
        return false;
    }

    public override bool ToCommand(out AbstractCommand? command)
    {
        command = Commands.CommandFactory.CreateCommand(Command.GetCycleCounterValue);
        // Body is checked before the command type, the reverse of the other responses here. If
        // either check fails, false is returned with the created command still assigned to the out
        // parameter.
        if (Body is GetCycleCounterValueResponseBody body)
        {
            if (command is GetCycleCounterValueCommand cmd)
            {
                cmd.CounterHeatingActivation = body.CounterHeatingActivation;
                cmd.CounterCoolingActivation = body.CounterCoolingActivation;
                cmd.TimeHeatingActivation = body.TimeHeatingActivation;
                cmd.TimeCoolingActivation = body.TimeCoolingActivation;
                cmd.CounterMotorActivation = body.CounterMotorActivation;
                cmd.CounterPersistentSavings = body.CounterPersistentSavings;
                cmd.CounterErrors = body.CounterErrors;
                cmd.CounterOnOffButtonPresses = body.CounterOnOffButtonPresses;
                cmd.CounterPositionButtonPresses = body.CounterPositionButtonPresses;
                cmd.CounterTemperatureButtonPresses = body.CounterTemperatureButtonPresses;
                cmd.CounterTotalOnTime = body.CounterTotalOnTime;
                return true;
            }
        }
        return false;
    }
}
