using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol.Commands;

namespace DorteNex.L3_Transport.VialinkProtocol.V16
{
    /// <summary>
    /// Converter from command types to message types
    /// </summary>
    public class CommandToMessageTypeConverter : ICommandToMsgTypeConverter
    {
        /// <summary>
        /// Get message type from command
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public ushort GetMessageType(AbstractCommand source)
        {
            ushort result;

            switch (source)
            {
                // The first matching case wins, so a command type deriving from another listed
                // here must come before its base.
                case AbortCommand _:
                    result = (ushort)Types.Abort;
                    break;
                case ContinueCommand _:
                    result = (ushort)Types.Continue;
                    break;
                case TerminateCommunicationCommand _:
                    result = (ushort)Types.TerminateCommunication;
                    break;
                // File system access maps to one of several message types by access mode rather
                // than to one fixed type.
                case FileSystemAccessCommand fsCommands:
                    result = (ushort)HandleFileSystemAccessCommands(fsCommands);
                    break;
                case GetFreeUserSpaceCommand _:
                    result = (ushort)Types.GetFreeUserSpace;
                    break;
                case GetInfoCommand _:
                    result = (ushort)Types.GetInfo;
                    break;
                case GetInfoAssistCommand _:
                    result = (ushort)Types.GetInfoAssist;
                    break;
                case GetInfoPipetteCommand _:
                    result = (ushort)Types.GetInfoPipette;
                    break;
                case GetProgramInfoCommand _:
                    result = (ushort)Types.GetProgramInfo;
                    break;
                case GetStatusCommand _:
                    result = (ushort)Types.GetStatus;
                    break;
                case GetStepTextDataCommand _:
                    result = (ushort)Types.GetStepTextData;
                    break;
                case ListApplicationsCommand _:
                    result = (ushort)Types.ListApplications;
                    break;
                case PauseCommand _:
                    result = (ushort)Types.Pause;
                    break;
                case ReadCustomProgramCommand _:
                    result = (ushort)Types.ReadCustomProgram;
                    break;
                case SetTimeDateCommand _:
                    result = (ushort)Types.SetTimeDate;
                    break;
                case SetTipboxInfoCommand _:
                    result = (ushort)Types.SetTipboxInfo;
                    break;
                case StartProgramCommand _:
                    result = (ushort)Types.StartProgram;
                    break;
                case ReadServiceHistoryEntryCommand _:
                    result = (ushort)Types.ReadServiceHistoryEntry;
                    break;
                case WriteServiceHistoryEntryCommand _:
                    result = (ushort)Types.WriteServiceHistoryEntry;
                    break;
                case ErrorRecoveryCommand _:
                    result = (ushort)Types.ErrorRecovery;
                    break;
                case SetActionCommand _:
                    result = (ushort)Types.SetAction;
                    break;
                // Unmapped commands return 0, which callers must treat as having no message type.
                default:
                    result = 0;
                    break;
            }

            return result;
        }

        private MessageTypes HandleFileSystemAccessCommands(FileSystemAccessCommand fsCommands)
        {
            switch (fsCommands.Mode)
            {
                case FileAccessMode.Open_Write: return MessageTypes.FileAccessOpenWrite;
                case FileAccessMode.Open_Read: return MessageTypes.FileAccessOpenRead;
                case FileAccessMode.Write: return MessageTypes.FileAccessWrite;
                case FileAccessMode.Read: return MessageTypes.FileAccessRead;
                case FileAccessMode.Close: return MessageTypes.FileAccessClose;
                // Any access mode not listed throws instead of producing a message type.
                default: throw new System.NotImplementedException();
            }
        }
    }
}
