/*
 * Turns a write-service-history request into a WriteServiceHistory command. It takes the entry
 * text and timestamp from a ServiceHistoryDataBody that FromBytes has filled.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.V16.Frames;

using L3_Transport.VialinkProtocol.Commands;
using L3_Transport.Command;

internal class WriteServiceHistoryEntryRequest : BaseRequest
{
    public override bool FromCommand(AbstractCommand command)
    {
        throw new NotImplementedException();
    }

    public override bool ToCommand(out AbstractCommand command)
    {
        command = CommandFactory.CreateCommand(Command.WriteServiceHistory, this);
        if (command is WriteServiceHistoryEntryCommand requestCommand)
        {
            requestCommand.Entry = (Body as ServiceHistoryDataBody).Text.Value;
            // ParseExact needs exactly 12 digits in yyyyMMddHHmm form. Any other string throws
            // FormatException, including the body's default empty string.
            requestCommand.TimeStamp = DateTime.ParseExact((Body as ServiceHistoryDataBody).DateTimeString,
                                                            "yyyyMMddHHmm",
                                                            System.Globalization.CultureInfo.InvariantCulture);
            return true;
        }
        return false;
    }

    public WriteServiceHistoryEntryRequest()
    {
        Body = new ServiceHistoryDataBody();
    }
}
