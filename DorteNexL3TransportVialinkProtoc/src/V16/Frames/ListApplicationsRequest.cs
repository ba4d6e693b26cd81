/*
 * Defines the list-applications request, which has a header only and becomes a ListApplications
 * command. It also defines the response body that serializes the file list. ToBytes writes that
 * list as one UTF-8 string of NUL-separated name and size pairs.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.V16.Frames;

using System.Text;
using Utils;
using L3_Transport.Command;
using L3_Transport.VialinkProtocol.Commands;

internal class ListApplicationsResponseBody : BinarySerializable
{
    public List<ListApplicationsCommand.FileInfo> Files { get; set; }

    public ListApplicationsResponseBody()
    {
        Files = new List<ListApplicationsCommand.FileInfo>();
    }

    public override byte[] ToBytes()
    {
        var builder = new StringBuilder();

        foreach (var fileInfo in Files)
        {
            // Files "A" (10) and "B" (20) give "A\010\0B\020\0". An empty list gives zero bytes.
            builder.Append($"{fileInfo.Name}\0{fileInfo.Size}\0");
        }
        return Encoding.UTF8.GetBytes(builder.ToString());
    }
}

internal class ListApplicationsRequest : BaseRequest
{
    public ListApplicationsRequest()
    {
        Header = new RequestHeader();
    }

    public override bool FromCommand(AbstractCommand command)
    {
        throw new NotImplementedException();
    }

    public override bool ToCommand(out AbstractCommand command)
    {
        command = CommandFactory.CreateCommand(Command.ListApplications, this);
        return command != null;
    }
}
