/*
 * Reply to a service-history write, carrying the entry count. FromCommand copies it from a
 * WriteServiceHistoryEntryCommand, narrowed to ushort.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.V16.Frames;

using Utils;
using L3_Transport.VialinkProtocol.Commands;
using L3_Transport.Command;

internal class WriteServiceHistoryEntryResponseBody : BinarySerializable
{
    public ushort NumberOfEntries { get; set; }
}

internal class WriteServiceHistoryEntryResponse : BaseResponse
{
    public override bool FromCommand(AbstractCommand command)
    {
        // Other command types return false and leave NumberOfEntries at 0.
        if (command is WriteServiceHistoryEntryCommand c)
        {
            (Body as WriteServiceHistoryEntryResponseBody).NumberOfEntries = (ushort)c.NumberOfEntries;

            return true;
        }

        return false;
    }

    public override bool ToCommand(out AbstractCommand command)
    {
        throw new NotImplementedException();
    }

    public WriteServiceHistoryEntryResponse()
    {
        Body = new WriteServiceHistoryEntryResponseBody();
    }
}
