/*
 * Maps a command value, optionally with a decoded frame, to a new command object. The frame
 * overloads take the sequence number from the frame header and build the object through the
 * sequence-number overload, which calls the plain switch. They then store the frame on the command
 * as RawCommand. For request frames, SetAction and SetRunAction bodies are inspected. A
 * start-program, exit-API-mode or error-recovery action, or a pause, continue or abort run action,
 * then comes back as its own command type instead of the generic one.
 */
using DorteNex.L3_Transport.VialinkProtocol.Commands.RemoteMode.RunActions;
using DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using System;

namespace DorteNex.L3_Transport.VialinkProtocol.Commands
{
    /// <summary>
    /// Holds no state; each call creates a fresh command object.
    /// </summary>
    public static class CommandFactory
    {
        /// <summary>
        /// Response frames are not inspected: the given type is used as is. A response therefore
        /// yields the generic command for that value, stamped with the response's sequence number
        /// and holding the response as RawCommand.
        /// </summary>
        public static L3_Transport.Command.AbstractCommand? CreateCommand(Command type, BaseResponse response)
        {
            var command = CreateCommand(type, response.Header.SequenceNumber);
            if (command != null)
            {
                command.RawCommand = response;
                return command;
            }
            return null;
        }

        /// <summary>
        /// Request frames are resolved in two stages. The outer switch picks SetAction or
        /// SetRunAction by type, and the body then narrows the choice by calling this method again
        /// with a more specific value. That inner call takes the default branch, so the recursion
        /// is one level deep. RawCommand is set inside it and again here, both times to the same
        /// request.
        /// </summary>
        public static L3_Transport.Command.AbstractCommand? CreateCommand(Command type, BaseRequest request)
        {
            L3_Transport.Command.AbstractCommand? command;

            switch (type)
            {
                case Command.SetAction:
                    {
                        // Example: a SetAction request whose body says StartProgram becomes
                        // CreateCommand(StartProgram, request), which yields a
                        // StartProgramCommand. Because that class derives from SetActionCommand,
                        // code testing for SetActionCommand still matches. A body of another type,
                        // or an unlisted action type, gives a plain SetActionCommand.
                        if (request.Body is V16.Frames.SetActionRequestBody b)
                        {
                            switch (b.Type)
                            {
                                case SetActionRequestBody.ActionType.StartProgram:
                                {
                                    command = CreateCommand(Command.StartProgram, request);
                                    break;
                                }
                                case SetActionRequestBody.ActionType.ExitApiMode:
                                {
                                    command = CreateCommand(Command.ExitApiMode, request);
                                    break;
                                }
                                case SetActionRequestBody.ActionType.ErrorRecovery:
                                {
                                    command = CreateCommand(Command.ErrorRecovery, request);
                                    break;
                                }
                                default:
                                {
                                    command = CreateCommand(type, request.Header.SequenceNumber);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            command = CreateCommand(type, request.Header.SequenceNumber);
                        }
                        break;
                    }
                case Command.SetRunAction:
                    {
                        // Run actions use the body type from the V18 frames. Pause and Continue
                        // map to subclasses of SetRunActionCommand, and anything else gives a
                        // plain SetRunActionCommand.
                        if (request.Body is V18.Frames.RemoteMode.SetRunAction.SetRunActionRequestBody b)
                        {
                            switch (b.Type)
                            {
                                case V18.Frames.RemoteMode.SetRunAction.SetRunActionRequestBody.RunActionType.Pause:
                                {
                                    command = CreateCommand(Command.Pause, request);
                                    break;
                                }
                                case V18.Frames.RemoteMode.SetRunAction.SetRunActionRequestBody.RunActionType.Continue:
                                {
                                    command = CreateCommand(Command.Continue, request);
                                    break;
                                }
                                case V18.Frames.RemoteMode.SetRunAction.SetRunActionRequestBody.RunActionType.Abort:
                                {
                                    command = CreateCommand(Command.Abort, request);
                                    break;
                                }
                                default:
                                {
                                    command = CreateCommand(type, request.Header.SequenceNumber);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            command = CreateCommand(type, request.Header.SequenceNumber);
                        }
                        break;
                    }
                default:
                {
                    command = CreateCommand(type, request.Header.SequenceNumber);
                    break;
                }
            }
            // Links the command to the request frame it was decoded from, as the response overload
            // does with its frame.
            if (command != null)
            {
                command.RawCommand = request;
                return command;
            }
            return null;
        }

        public static L3_Transport.Command.AbstractCommand? CreateCommand(Command type)
        {
            // Values not listed here throw NotImplementedException rather than returning null.
            // Several values share a class. All five file-access values give
            // FileSystemAccessCommand, whose Mode the caller must set afterwards. ExitComMode and
            // TerminateCommunication both give TerminateCommunicationCommand.
            return type switch
            {
                Command.GetInfo => new GetInfoCommand(),
                Command.GetStatus => new GetStatusCommand(),
                Command.GetFreeUserSpace => new GetFreeUserSpaceCommand(),
                Command.ListApplications => new ListApplicationsCommand(),
                Command.SetTipboxInfo => new SetTipboxInfoCommand(),
                Command.SetTimeDate => new SetTimeDateCommand(),
                Command.GetInfoPipette => new GetInfoPipetteCommand(),
                Command.GetInfoAssist => new GetInfoAssistCommand(),
                Command.GetProgramInfo => new GetProgramInfoCommand(),
                Command.StartProgram => new StartProgramCommand(),
                Command.ReadCustomProgram => new ReadCustomProgramCommand(),
                Command.FileAccessOpenWrite or Command.FileAccessOpenRead or 
                Command.FileAccessWrite or Command.FileAccessRead or Command.FileAccessClose => new FileSystemAccessCommand(),
                Command.GetStepTextData => new GetStepTextDataCommand(),
                Command.Continue => new ContinueCommand(),
                Command.Abort => new AbortCommand(),
                Command.Pause => new PauseCommand(),
                Command.ReadServiceHistory => new ReadServiceHistoryEntryCommand(),
                Command.WriteServiceHistory => new WriteServiceHistoryEntryCommand(),
                Command.ExitComMode => new TerminateCommunicationCommand(),
                Command.ErrorRecovery => new ErrorRecoveryCommand(),
                Command.SetAction => new SetActionCommand(),
                Command.SetRunAction => new SetRunActionCommand(),
                Command.TerminateCommunication => new TerminateCommunicationCommand(),
                Command.ResetIntoBootloader => new ResetIntoBootloaderCommand(),
                Command.GetStatusZalleRex => new GetStatusZalleRexCommand(),
                Command.SaveParameterPersistently => new SaveParameterPersistentlyCommand(),
                Command.PowerOff => new PowerOffCommand(),
                Command.SetActionInitialize => new SetActionInitializeCommand(),
                Command.SetActionMove => new SetActionMoveCommand(),
                Command.SetActionTemperature => new SetActionTemperatureCommand(),
                Command.SetHmiDefaults => new SetHmiDefaultsCommand(),
                Command.GetHmiDefaults => new GetHmiDefaultsCommand(),
                Command.SetHmiLockState => new SetHmiLockStateCommand(),
                Command.SetBluetoothName => new SetBluetoothNameCommand(),
                Command.GetBluetoothName => new GetBluetoothNameCommand(),
                Command.GetSensorState => new GetSensorStateCommand(),
                Command.GetSystemSensorValue => new GetSystemSensorValueCommand(),
                Command.GetCycleCounterValue => new ExternalModules.GetCycleCounterValueCommand(),
                Command.SetServiceMode => new SetServiceModeCommand(),
                Command.SetFactorySettings => new SetFactorySettingsCommand(),
                Command.SetLED => new SetLEDCommand(),
                Command.SetThermalActuators => new SetThermalActuatorsCommand(),
                Command.CheckFanSpeed => new CheckFanSpeedCommand(),
                Command.SetBuzzer => new SetBuzzerCommand(),
                Command.SetCalibrationParameter => new ExternalModules.SetCalibrationParameterCommand(),
                Command.GetCalibrationParameter => new ExternalModules.GetCalibrationParameterCommand(),
                Command.GetInfoModule => new GetInfoModuleCommand(),
                Command.GetStatusModule => new GetStatusModuleCommand(),
                _ => throw new NotImplementedException()
            };
        }

        /// <summary>
        /// The sequence number is stored as an int, even though frame headers hold it in their own
        /// type.
        /// </summary>
        public static L3_Transport.Command.AbstractCommand? CreateCommand(Command type, int sequenceNr)
        {
            var command = CreateCommand(type);
            // Both frame overloads end up here with the header's number, so the command carries
            // the same sequence number as the frame it came from.
            command.SequenceNumber = sequenceNr;
            return command;
        }
    }
}
