/*
 * Maps an outgoing command object to the 16-bit message-type code sent for it, by matching the
 * command's runtime type in a switch expression. Most command types map to one fixed MessageTypes
 * value. File-system access commands are split by their Mode into separate open, read, write and
 * close codes through a helper. A command with no matching arm, including a null one, yields 0.
 */
using System;
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using DorteNex.L3_Transport.VialinkProtocol.Commands.ExternalModules;

namespace DorteNex.L3_Transport.VialinkProtocol.V18
{
    /// <summary>
    /// Type-to-code table for this protocol version, used through the ICommandToMsgTypeConverter
    /// interface.
    /// </summary>
    public class CommandToMessageTypeConverter : ICommandToMsgTypeConverter
    {
        /// <summary>
        /// Returns the code as a ushort, so each MessageTypes value is cast down from the enum.
        /// </summary>
        public ushort GetMessageType(AbstractCommand source)
        {
            // Arms are tried top to bottom, so a command matched by an earlier arm never reaches a
            // later one. Type patterns do not match null, so a null source falls through to the
            // discard arm and gives 0 rather than throwing.
            return source switch
            {
                AbortCommand => (ushort)MessageTypes.ProgramAbort,
                ContinueCommand => (ushort)MessageTypes.ProgramContinue,
                TerminateCommunicationCommand => (ushort)MessageTypes.TerminateCommunication,
                FileSystemAccessCommand c => (ushort)HandleFileSystemAccessCommands(c),
                GetFreeUserSpaceCommand => (ushort)MessageTypes.GetFreeUserSpace,
                GetInfoCommand => (ushort)MessageTypes.GetInfo,
                GetInfoAssistCommand => (ushort)MessageTypes.GetInfoAssist,
                GetInfoPipetteCommand => (ushort)MessageTypes.GetInfoPipette,
                GetProgramInfoCommand => (ushort)MessageTypes.ProgramGetInfo,
                GetStatusCommand => (ushort)MessageTypes.GetStatus,
                GetStepTextDataCommand => (ushort)MessageTypes.GetStepTextData,
                ListApplicationsCommand => (ushort)MessageTypes.FileAccessListAssistPlusApplications,
                PauseCommand => (ushort)MessageTypes.ProgramPause,
                ReadCustomProgramCommand => (ushort)MessageTypes.ReadCustomProgram,
                SetTimeDateCommand => (ushort)MessageTypes.SetTimeDate,
                SetTipboxInfoCommand => (ushort)MessageTypes.SetTipboxInfo,
                StartProgramCommand => (ushort)MessageTypes.ProgramStart,
                ReadServiceHistoryEntryCommand => (ushort)MessageTypes.ReadServiceHistoryEntry,
                WriteServiceHistoryEntryCommand => (ushort)MessageTypes.WriteServiceHistoryEntry,
                ErrorRecoveryCommand => (ushort)MessageTypes.ErrorRecovery,
                SetActionCommand => (ushort)MessageTypes.SetAction,
                ResetIntoBootloaderCommand => (ushort)MessageTypes.ResetIntoBootloader,
                GetStatusZalleRexCommand => (ushort)MessageTypes.GetStatusZalleRex,
                SaveParameterPersistentlyCommand => (ushort)MessageTypes.SaveParameterPersistently,
                PowerOffCommand => (ushort)MessageTypes.PowerOff,
                SetActionInitializeCommand => (ushort)MessageTypes.SetActionInitialize,
                SetActionMoveCommand => (ushort)MessageTypes.SetActionMove,
                SetActionTemperatureCommand => (ushort)MessageTypes.SetActionTemperature,
                GetHmiDefaultsCommand => (ushort)MessageTypes.GetHmiDefaults,
                SetHmiDefaultsCommand => (ushort)MessageTypes.SetHmiDefaults,
                SetHmiLockStateCommand => (ushort)MessageTypes.SetHmiLockState,
                GetBluetoothNameCommand => (ushort)MessageTypes.GetBluetoothName,
                SetBluetoothNameCommand => (ushort)MessageTypes.SetBluetoothName,
                GetSensorStateCommand => (ushort)MessageTypes.GetSensorState,
                GetSystemSensorValueCommand => (ushort)MessageTypes.GetSystemSensorValue,
                GetCycleCounterValueCommand => (ushort)MessageTypes.GetCycleCounterValue,
                SetServiceModeCommand => (ushort)MessageTypes.SetServiceMode,
                SetFactorySettingsCommand => (ushort)MessageTypes.SetFactorySettings,
                SetLEDCommand => (ushort)MessageTypes.SetLED,
                SetThermalActuatorsCommand => (ushort)MessageTypes.SetThermalActuators,
                CheckFanSpeedCommand => (ushort)MessageTypes.CheckFanSpeed,
                SetBuzzerCommand => (ushort)MessageTypes.SetBuzzer,
                GetCalibrationParameterCommand => (ushort)MessageTypes.GetCalibrationParameter,
                SetCalibrationParameterCommand => (ushort)MessageTypes.SetCalibrationParameter,
                GetInfoModuleCommand => (ushort)MessageTypes.GetInfoModule,
                GetStatusModuleCommand => (ushort)MessageTypes.GetStatusModule,
                _ => 0
            };
        }

        /// <summary>
        /// Picks one of five file-access codes from the command's Mode, for example Open_Read gives
        /// FileAccessOpenRead. Any other mode throws NotImplementedException, and that exception
        /// leaves GetMessageType instead of becoming 0.
        /// </summary>
        private MessageTypes HandleFileSystemAccessCommands(FileSystemAccessCommand fsCommands) => fsCommands.Mode switch
        {
            FileAccessMode.Open_Write => MessageTypes.FileAccessOpenWrite,
            FileAccessMode.Open_Read => MessageTypes.FileAccessOpenRead,
            FileAccessMode.Write => MessageTypes.FileAccessWrite,
            FileAccessMode.Read => MessageTypes.FileAccessRead,
            FileAccessMode.Close => MessageTypes.FileAccessClose,
            _ => throw new NotImplementedException(),
        };
    }
}
