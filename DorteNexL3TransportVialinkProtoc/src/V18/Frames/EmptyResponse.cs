/*
 * Extends the earlier body-less response so that fourteen acknowledgement-only message types,
 * mostly setters plus PowerOff, turn into commands. It reads the header's message type and creates
 * the matching command through CommandFactory with this frame. Any other type is passed to the
 * base class conversion. PowerOff appears here and in the request mapping, so both directions of
 * that exchange carry no body.
 */
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol.Commands;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames
{
    internal class EmptyResponse : V16.Frames.EmptyResponse
    {
        public override bool ToCommand(out AbstractCommand? command)
        {
            command = null;
            // command is set to null first and then overwritten by the switch. The final result
            // depends only on which arm produced a value.
            command = ((MessageTypes)Header.MsgType) switch
            {
                MessageTypes.SetActionInitialize => CommandFactory.CreateCommand(Command.SetActionInitialize, this),
                MessageTypes.SetActionTemperature => CommandFactory.CreateCommand(Command.SetActionTemperature, this),
                MessageTypes.SetActionMove => CommandFactory.CreateCommand(Command.SetActionMove, this),
                MessageTypes.SetCalibrationParameter => CommandFactory.CreateCommand(Command.SetCalibrationParameter, this),
                MessageTypes.SetBuzzer => CommandFactory.CreateCommand(Command.SetBuzzer, this),
                MessageTypes.SetBluetoothName => CommandFactory.CreateCommand(Command.SetBluetoothName, this),
                MessageTypes.SaveParameterPersistently => CommandFactory.CreateCommand(Command.SaveParameterPersistently, this),
                MessageTypes.SetFactorySettings => CommandFactory.CreateCommand(Command.SetFactorySettings, this),
                MessageTypes.SetHmiDefaults => CommandFactory.CreateCommand(Command.SetHmiDefaults, this),
                MessageTypes.SetHmiLockState => CommandFactory.CreateCommand(Command.SetHmiLockState, this),
                MessageTypes.SetLED => CommandFactory.CreateCommand(Command.SetLED, this),
                MessageTypes.SetServiceMode => CommandFactory.CreateCommand(Command.SetServiceMode, this),
                MessageTypes.SetThermalActuators => CommandFactory.CreateCommand(Command.SetThermalActuators, this),
                MessageTypes.PowerOff => CommandFactory.CreateCommand(Command.PowerOff, this),
                _ => GetBaseCommand(),
            };
            // True when either this mapping or the base mapping produced a command. A false result
            // leaves command null.
            return command is not null;
        }

        /// <summary>
        /// Calls the base ToCommand and keeps only its out value. Its boolean result is ignored, so
        /// a base failure appears here as a null command.
        /// </summary>
        AbstractCommand GetBaseCommand()
        {
            base.ToCommand(out var command);
            return command;
        }
    }
}
