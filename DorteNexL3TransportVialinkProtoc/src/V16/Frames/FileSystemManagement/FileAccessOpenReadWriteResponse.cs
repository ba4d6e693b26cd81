/*
 * Builds the reply to an open-for-read or open-for-write request. It reuses the request's body
 * class and fills it from the file-system access command that handled the open.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.V16.Frames.FileSystemManagement;

using L3_Transport.Command;
using L3_Transport.VialinkProtocol.Commands;

internal class FileAccessOpenReadWriteResponse : BaseResponse
{
    public FileAccessOpenReadWriteResponse()
    {
        Body = new FileAccessOpenReadWriteBody();
        Header = new ResponseHeader();
    }

    public override bool FromCommand(AbstractCommand command)
    {
        if (command is FileSystemAccessCommand fCommand)
        {
            var body = Body as FileAccessOpenReadWriteBody;

            switch (fCommand.Mode)
            {
                case FileAccessMode.Open_Read:
                case FileAccessMode.Open_Write:
                    // Two NUL-terminated fields, the name and then the decimal size. Name "A.BIN"
                    // with size 512 gives "A.BIN\0512\0".
                    body.Data.Value = $"{fCommand.FsFileName}" + (char)0 + $"{fCommand.FileSize}" + (char)0;
                    break;
                // Read, Write and Close modes leave the body as it is, but still count as handled.
                case FileAccessMode.Read:
                    break;
                case FileAccessMode.Write:
                    break;
                case FileAccessMode.Close:
                    break;
                default:
                    break;
            }
            // True for every FileSystemAccessCommand, whatever its mode.
            return true;
        }
        return false;
    }

    public override bool ToCommand(out AbstractCommand command)
    {
        throw new NotImplementedException();
    }
}
