/*
 * Turns a received file-close request frame into a file-system access command. The frame has a
 * header and no body, and ToCommand asks the command factory for a FileAccessClose command and
 * sets its mode to Close.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.V16.Frames.FileSystemManagement;

using L3_Transport.Command;
using L3_Transport.VialinkProtocol.Commands;

internal class FileAccessCloseRequest : BaseRequest
{
    public FileAccessCloseRequest()
    {
        Header = new RequestHeader();
    }

    public override bool FromCommand(AbstractCommand command)
    {
        throw new NotImplementedException();
    }

    public override bool ToCommand(out AbstractCommand command)
    {
        // The frame is passed to the factory with the command type, and the mode is set on the
        // result afterwards.
        command = CommandFactory.CreateCommand(Command.FileAccessClose, this);
        (command as FileSystemAccessCommand).Mode = FileAccessMode.Close;
        return command != null;
    }
}
