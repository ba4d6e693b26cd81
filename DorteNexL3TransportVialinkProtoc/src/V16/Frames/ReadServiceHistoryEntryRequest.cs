/*
 * Turns a read-service-history request into a ReadServiceHistory command. The index of the wanted
 * entry comes from a body holding one ushort.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.V16.Frames;

using L3_Transport.Command;
using L3_Transport.VialinkProtocol.Commands;
using Utils;

internal class ReadServiceHistoryEntryRequestBody : BinarySerializable
{
    public ushort EntryIndex { get; set; }
}

internal class ReadServiceHistoryEntryRequest : BaseRequest
{
    public override bool FromCommand(AbstractCommand command)
    {
        throw new NotImplementedException();
    }

    public override bool ToCommand(out AbstractCommand command)
    {
        // The index is copied onto the command after it is created. If the factory returns another
        // type, the cast gives null.
        command = CommandFactory.CreateCommand(Command.ReadServiceHistory, this);
        (command as ReadServiceHistoryEntryCommand).EntryIndex = (Body as ReadServiceHistoryEntryRequestBody).EntryIndex;
        return command != null;
    }

    public ReadServiceHistoryEntryRequest()
    {
        Body = new ReadServiceHistoryEntryRequestBody();
    }
}
