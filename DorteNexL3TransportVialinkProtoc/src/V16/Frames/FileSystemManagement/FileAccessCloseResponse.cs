/*
 * Builds the reply to a file-close request as a header plus a text body. FromCommand accepts any
 * file-system access command and writes a fixed text into the body, whatever the command's own
 * fields hold.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.V16.Frames.FileSystemManagement;

using Utils;
using L3_Transport.Command;
using L3_Transport.VialinkProtocol.Commands;

internal class FileAccessCloseResponseBody : BinarySerializable
{
    public DynamicLengthText Data { get; set; }

    public FileAccessCloseResponseBody()
    {
        // Starts with an empty value, with the NUL character passed as the fill or terminator
        // setting.
        Data = new DynamicLengthText((char)0, 0);
    }
}

internal class FileAccessCloseResponse : BaseResponse
{
    public FileAccessCloseResponse()
    {
        Header = new ResponseHeader();
        Body = new FileAccessCloseResponseBody();
    }

    public override bool FromCommand(AbstractCommand command)
    {
        // Any FileSystemAccessCommand is accepted, whatever its mode. Other command types return
        // false and leave the body empty.
        if (command is FileSystemAccessCommand)
        {
            (Body as FileAccessCloseResponseBody).Data.Value = "SC1250_02.01.p_app" + (char)0 + "1280" + (char)0;
            return true;
        }
        return false;
    }

    public override bool ToCommand(out AbstractCommand command)
    {
        throw new NotImplementedException();
    }
}
