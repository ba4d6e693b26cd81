/*
 * Extends the earlier body-less request so that ten more message types turn into commands. It
 * reads the header's message type, creates the matching command through CommandFactory with the
 * frame itself passed in, and sends every other type to the base class conversion.
 */
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol.Commands;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames
{
    internal class EmptyRequest : V16.Frames.EmptyRequest
    {
        public override bool ToCommand(out AbstractCommand? command)
        {
            command = null;
            // Header.MsgType is read as a MessageTypes value, so a code missing from this list
            // reaches the base mapping unchanged.
            command = ((MessageTypes)Header.MsgType) switch
            {
                MessageTypes.GetInfo => CommandFactory.CreateCommand(Command.GetInfo, this),
                MessageTypes.CheckFanSpeed => CommandFactory.CreateCommand(Command.CheckFanSpeed, this),
                MessageTypes.GetBluetoothName => CommandFactory.CreateCommand(Command.GetBluetoothName, this),
                MessageTypes.GetHmiDefaults => CommandFactory.CreateCommand(Command.GetHmiDefaults, this),
                MessageTypes.GetSensorState => CommandFactory.CreateCommand(Command.GetSensorState, this),
                MessageTypes.GetStatusZalleRex => CommandFactory.CreateCommand(Command.GetStatusZalleRex, this),
                MessageTypes.GetCycleCounterValue => CommandFactory.CreateCommand(Command.GetCycleCounterValue, this),
                MessageTypes.GetSystemSensorValue => CommandFactory.CreateCommand(Command.GetSystemSensorValue, this),
                MessageTypes.GetCalibrationParameter => CommandFactory.CreateCommand(Command.GetCalibrationParameter, this),
                MessageTypes.PowerOff => CommandFactory.CreateCommand(Command.PowerOff, this),
                _ => GetBaseCommand(),
            };
            // Success is judged only by whether some command came back, because GetBaseCommand
            // discards the base method's boolean result.
            return command is not null;
        }

        /// <summary>
        /// Returns whatever the base conversion wrote to its out parameter, which may be null for a
        /// type the base does not know.
        /// </summary>
        AbstractCommand GetBaseCommand()
        {
            base.ToCommand(out var command);
            return command;
        }
    }
}
