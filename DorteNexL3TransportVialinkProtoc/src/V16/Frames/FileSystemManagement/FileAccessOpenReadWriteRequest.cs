/*
 * Carries open-for-read and open-for-write requests for a device file. The body holds the file
 * name as text. ToCommand uses the header's message type to choose between a write-open and a
 * read-open command, and copies the cleaned-up file name onto it. Both message types share one
 * body class, which the matching response also reuses.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.V16.Frames.FileSystemManagement;

using Utils;
using L3_Transport.Command;
using L3_Transport.VialinkProtocol.Commands;

internal class FileAccessOpenReadWriteBody : BinarySerializable
{
    public DynamicLengthText Data { get; set; }

    public FileAccessOpenReadWriteBody()
    {
        // Starts empty, so a frame that is never filled yields an empty file name.
        Data = new DynamicLengthText((char)0, 0);
    }
}

internal class FileAccessOpenReadWriteRequest : BaseRequest
{
    public FileAccessOpenReadWriteRequest()
    {
        Header = new RequestHeader();
        Body = new FileAccessOpenReadWriteBody();
    }

    public override bool FromCommand(AbstractCommand command)
    {
        throw new NotImplementedException();
    }

    public override bool ToCommand(out AbstractCommand command)
    {
        // MsgType must already be set from the received header. Only the two open message types
        // are handled.
        switch (Header.MsgType)
        {
            case (ushort)MessageTypes.FileAccessOpenWrite:
                command = CommandFactory.CreateCommand(Command.FileAccessOpenWrite, this);
                (command as FileSystemAccessCommand).Mode = FileAccessMode.Open_Write;
                (command as FileSystemAccessCommand).FsFileName = (Body as FileAccessOpenReadWriteBody).Data.Value.Replace('\0', ' ').Trim();
                break;
            case (ushort)MessageTypes.FileAccessOpenRead:
                command = CommandFactory.CreateCommand(Command.FileAccessOpenRead, this);
                (command as FileSystemAccessCommand).Mode = FileAccessMode.Open_Read;
                (command as FileSystemAccessCommand).FsFileName = (Body as FileAccessOpenReadWriteBody).Data.Value.Replace('\0', ' ').Trim();
                break;
            // Any other message type throws, so command is never left unassigned on return.
            default:
                throw new NotImplementedException();
        }
        return command != null;
    }
}
