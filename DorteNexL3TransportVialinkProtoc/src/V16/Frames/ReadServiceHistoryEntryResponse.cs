/*
 * Builds the reply to a service-history read. FromCommand either fills the body with the entry's
 * timestamp and text, or sets an error code and drops the body. ToBytes then sends either the
 * header alone or header plus body.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.V16.Frames;

using L3_Transport.Command;
using L3_Transport.VialinkProtocol.Commands;

internal class ReadServiceHistoryEntryResponse : BaseResponse
{
    public override bool FromCommand(AbstractCommand command)
    {
        if (command is ReadServiceHistoryEntryCommand c)
        {
            var body = Body as ServiceHistoryDataBody;
            // A missing entry is reported through the header's error code. The body is set to null
            // so that ToBytes sends only the header.
            if (c.EntryNotAvailable)
            {
                Header.ErrorCode = (ushort)ErrorCodes.ValueOutsideRange;
                Body = null;
            }
            else
            {
                // yyyyMMddHHmm gives 12 digits: four for the year, then two each for month, day,
                // hour and minute. This is the width ServiceHistoryDataBody.FromBytes reads.
                body.DateTimeString = $"{c.TimeStamp.ToString("yyyyMMddHHmm")}";
                body.Text.Value = c.Entry;
            }
            return true;
        }

        return false;
    }

    public override bool ToCommand(out AbstractCommand command)
    {
        throw new NotImplementedException();
    }

    public ReadServiceHistoryEntryResponse()
    {
        Body = new ServiceHistoryDataBody();
    }

    public override byte[] ToBytes()
    {
        // Covers the missing-entry case above, where base serialization has no body to write.
        if (Body == null) return Header.ToBytes();
        return base.ToBytes();
    }
}
