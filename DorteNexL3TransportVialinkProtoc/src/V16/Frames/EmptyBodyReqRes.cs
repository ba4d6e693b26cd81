/*
 * Supplies frames for messages that carry nothing beyond the header. EmptyRequest turns a received
 * header into a command by switching on its message type, so one class serves many message kinds.
 * EmptyResponse always answers with a NullCommand. FromCommand on both does nothing and reports
 * success, because there is no body to fill from the command.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.V16.Frames;

using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using DorteNex.Utils;

/// <summary>
/// Declares no members, so header-only frames still have a non-null Body.
/// </summary>
internal class EmptyBody : BinarySerializable
{
}

internal class EmptyRequest : BaseRequest
{
    public EmptyRequest()
    {
        this.Body = new EmptyBody();
    }

    /// <summary>
    /// Nothing to copy from the command; it returns true so assembling a request for any command
    /// can proceed.
    /// </summary>
    public override bool FromCommand(AbstractCommand command)
    {
        return true;
    }

    public override bool ToCommand(out AbstractCommand? command)
    {
        // Starts as null so that message types without a case skip the switch and make the final
        // check return false.
        command = null;
        // MsgType is an int, so each enum member is cast for comparison. For example, a header
        // whose MsgType equals (int)MessageTypes.GetStatus yields the GetStatus command.
        switch (this.Header.MsgType)
        {
            case (int)MessageTypes.GetInfo:
                command = CommandFactory.CreateCommand(Command.GetInfo, this);
                break;
            case (int)MessageTypes.FileAccessOpenWrite:
                command = CommandFactory.CreateCommand(Command.FileAccessOpenWrite, this);
                break;
            case (int)MessageTypes.FileAccessRead:
                command = CommandFactory.CreateCommand(Command.FileAccessRead, this);
                break;
            case (int)MessageTypes.FileAccessWrite:
                command = CommandFactory.CreateCommand(Command.FileAccessWrite, this);
                break;
            case (int)MessageTypes.FileAccessClose:
                command = CommandFactory.CreateCommand(Command.FileAccessClose, this);
                break;
            case (int)MessageTypes.FileAccessOpenRead:
                command = CommandFactory.CreateCommand(Command.FileAccessOpenRead, this);
                break;
            case (int)MessageTypes.GetFreeUserSpace:
                command = CommandFactory.CreateCommand(Command.GetFreeUserSpace, this);
                break;
            case (int)MessageTypes.GetInfoPipette:
                command = CommandFactory.CreateCommand(Command.GetInfoPipette, this);
                break;
            case (int)MessageTypes.GetInfoAssist:
                command = CommandFactory.CreateCommand(Command.GetInfoAssist, this);
                break;
            case (int)MessageTypes.GetStatus:
                command = CommandFactory.CreateCommand(Command.GetStatus, this);
                break;
            // Program-control message names differ from their command names: ProgramStart maps to
            // StartProgram, ProgramPause to Pause, ProgramContinue to Continue, ProgramAbort to
            // Abort and ProgramGetInfo to GetProgramInfo.
            case (int)MessageTypes.ProgramStart:
                command = CommandFactory.CreateCommand(Command.StartProgram, this);
                break;
            case (int)MessageTypes.ProgramPause:
                command = CommandFactory.CreateCommand(Command.Pause, this);
                break;
            case (int)MessageTypes.ProgramContinue:
                command = CommandFactory.CreateCommand(Command.Continue, this);
                break;
            case (int)MessageTypes.ProgramAbort:
                command = CommandFactory.CreateCommand(Command.Abort, this);
                break;
            case (int)MessageTypes.ProgramGetInfo:
                command = CommandFactory.CreateCommand(Command.GetProgramInfo, this);
                break;
            case (int)MessageTypes.GetStepTextData:
                command = CommandFactory.CreateCommand(Command.GetStepTextData, this);
                break;
            case (int)MessageTypes.SetTipboxInfo:
                command = CommandFactory.CreateCommand(Command.SetTipboxInfo, this);
                break;
            case (int)MessageTypes.SetTimeDate:
                command = CommandFactory.CreateCommand(Command.SetTimeDate, this);
                break;
            case (int)MessageTypes.ExitComMode:
                command = CommandFactory.CreateCommand(Command.ExitComMode, this);
                break;
            case (int)MessageTypes.ErrorRecovery:
                command = CommandFactory.CreateCommand(Command.ErrorRecovery, this);
                break;
            case (int)MessageTypes.SetAction:
                command = CommandFactory.CreateCommand(Command.SetAction, this);
                break;
            // The types from here on throw NotImplementedException instead of returning false. A
            // caller that parses such a message through this class therefore gets an exception.
            case (int)MessageTypes.Unknown:
                throw new NotImplementedException();
            case (int)MessageTypes.WriteServiceHistoryEntry:
                throw new NotImplementedException();
            case (int)MessageTypes.ReadServiceHistoryEntry:
                throw new NotImplementedException();
            case (int)MessageTypes.ReadCustomProgram:
                throw new NotImplementedException();
            case (int)MessageTypes.FileAccessListAssistPlusApplications:
                throw new NotImplementedException();
            case (int)MessageTypes.FileAccessRename:
                throw new NotImplementedException();
            case (int)MessageTypes.FileAccessDelete:
                throw new NotImplementedException();
        }
        // True only when a case produced a command; it is also false if the factory returned null
        // for a handled type.
        return command != null;
    }
}

internal class EmptyResponse : BaseResponse
{
    public EmptyResponse()
    {
        this.Body = new EmptyBody();
    }

    /// <summary>
    /// Like the request, a header-only response has nothing to take from the command.
    /// </summary>
    public override bool FromCommand(AbstractCommand command)
    {
        return true;
    }

    /// <summary>
    /// Always succeeds with a new NullCommand, so parsing a header-only response yields a command
    /// with no data.
    /// </summary>
    public override bool ToCommand(out AbstractCommand? command)
    {
        command = new NullCommand();

        return true;
    }
}
