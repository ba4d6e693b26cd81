/*
 * Maps a command object to the numeric message type written into a frame header by testing the
 * command's runtime type in a type-pattern switch. File-system commands get one more step: a
 * private helper picks the message type from their access mode, so one command class can yield
 * five message types. A command that matches no case, including null, returns 0 instead of
 * throwing. An unknown file-access mode is the exception: the helper throws for it.
 */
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
            // Every branch, including default, assigns result, so it is definitely assigned before
            // the return.
            ushort result;

            // Type patterns are tested top to bottom and the first match wins. If one listed
            // command class derives from another, the derived case must come before the base case,
            // or it is never reached.
            switch (source)
            {
                case AbortCommand _:
                    result = (ushort)MessageTypes.ProgramAbort;
                    break;
                case ContinueCommand _:
                    result = (ushort)MessageTypes.ProgramContinue;
                    break;
                case TerminateCommunicationCommand _:
                    result = (ushort)MessageTypes.ExitComMode;
                    break;
                // This is the only case where the message type depends on more than the command's
                // class. The helper reads the Mode property, and its exception for an unknown mode
                // propagates out of GetMessageType.
                case FileSystemAccessCommand fsCommands:
                    result = (ushort)HandleFileSystemAccessCommands(fsCommands);
                    break;
                case GetFreeUserSpaceCommand _:
                    result = (ushort)MessageTypes.GetFreeUserSpace;
                    break;
                case GetInfoCommand _:
                    result = (ushort)MessageTypes.GetInfo;
                    break;
                case GetInfoAssistCommand _:
                    result = (ushort)MessageTypes.GetInfoAssist;
                    break;
                case GetInfoPipetteCommand _:
                    result = (ushort)MessageTypes.GetInfoPipette;
                    break;
                case GetProgramInfoCommand _:
                    result = (ushort)MessageTypes.ProgramGetInfo;
                    break;
                case GetStatusCommand _:
                    result = (ushort)MessageTypes.GetStatus;
                    break;
                case GetStepTextDataCommand _:
                    result = (ushort)MessageTypes.GetStepTextData;
                    break;
                case ListApplicationsCommand _:
                    result = (ushort)MessageTypes.FileAccessListAssistPlusApplications;
                    break;
                case PauseCommand _:
                    result = (ushort)MessageTypes.ProgramPause;
                    break;
                case ReadCustomProgramCommand _:
                    result = (ushort)MessageTypes.ReadCustomProgram;
                    break;
                case SetTimeDateCommand _:
                    result = (ushort)MessageTypes.SetTimeDate;
                    break;
                case SetTipboxInfoCommand _:
                    result = (ushort)MessageTypes.SetTipboxInfo;
                    break;
                case StartProgramCommand _:
                    result = (ushort)MessageTypes.ProgramStart;
                    break;
                case ReadServiceHistoryEntryCommand _:
                    result = (ushort)MessageTypes.ReadServiceHistoryEntry;
                    break;
                case WriteServiceHistoryEntryCommand _:
                    result = (ushort)MessageTypes.WriteServiceHistoryEntry;
                    break;
                case ErrorRecoveryCommand _:
                    result = (ushort)MessageTypes.ErrorRecovery;
                    break;
                case SetActionCommand _:
                    result = (ushort)MessageTypes.SetAction;
                    break;
                // A null source also lands here because type patterns never match null, so callers
                // see 0 for both null and unmapped commands.
                default:
                    result = 0;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Returns the enum value; the caller casts it to ushort. For example, Mode Open_Read
        /// yields FileAccessOpenRead.
        /// </summary>
        private MessageTypes HandleFileSystemAccessCommands(FileSystemAccessCommand fsCommands)
        {
            switch (fsCommands.Mode)
            {
                case FileAccessMode.Open_Write: return MessageTypes.FileAccessOpenWrite;
                case FileAccessMode.Open_Read: return MessageTypes.FileAccessOpenRead;
                case FileAccessMode.Write: return MessageTypes.FileAccessWrite;
                case FileAccessMode.Read: return MessageTypes.FileAccessRead;
                case FileAccessMode.Close: return MessageTypes.FileAccessClose;
                // Any mode beyond the five listed throws NotImplementedException instead of
                // returning a fallback value.
                default: throw new System.NotImplementedException();
            }
        }
    }
}
