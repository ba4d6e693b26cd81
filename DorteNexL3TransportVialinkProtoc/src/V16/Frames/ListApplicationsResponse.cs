/*
 * Builds the list-applications reply. FromCommand copies the sequence number and each file entry
 * from the command into the body. ToBytes writes the header bytes followed directly by the body
 * bytes.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.V16.Frames;

using L3_Transport.Command;
using L3_Transport.VialinkProtocol.Commands;

internal class ListApplicationsResponse : BaseResponse
{
    public ListApplicationsResponse()
    {
        Header = new ResponseHeader();
        Body = new ListApplicationsResponseBody();
    }

    public override bool FromCommand(AbstractCommand command)
    {
        // The sequence number is copied before the type check, so the header carries it even when
        // false is returned. The value is narrowed to ushort.
        Header.SequenceNumber = (ushort)command.SequenceNumber;

        if (command is ListApplicationsCommand cmd)
        {
            // Entries are added to the list, not replacing it, so calling this twice repeats every
            // file.
            foreach (var file in cmd.Files)
            {
                (Body as ListApplicationsResponseBody).Files.Add(new ListApplicationsCommand.FileInfo() { Name = file.Name, Size = file.Size });
            }
            return true;
        }

        return false;
    }

    public override bool ToCommand(out AbstractCommand command)
    {

        command = null;
        throw new NotImplementedException();
    }

    public override byte[] ToBytes()
    {
        // The header's Length field is not recomputed here from the body size.
        List<byte> bytes = [.. Header.ToBytes()];
        bytes.AddRange(Body.ToBytes().ToList());

        return [.. bytes];
    }
}
