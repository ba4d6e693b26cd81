/*
 * Converts between commands and this protocol version's byte frames in both directions. Outgoing
 * requests and responses are built by the frame factory and serialized. The length and CRC are
 * then patched, escape sequences added and an envelope wrapped around, in that order. Incoming
 * data is split into messages; each is CRC-checked, its header read, and a matching frame built
 * and turned into a command. The parse methods succeed only if no frame failed to convert and at
 * least one command came out. A parsed request keeps its frame on the command, and
 * AssembleResponse later needs it to copy the request header into the reply.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.V16;

using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.Frames;
using DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using DorteNex.L3_Transport.VialinkProtocol.V18.Frames.RemoteMode.SetRunAction;
using DorteNex.Utils;
using UTILS;
using static UTILS.ILoggable;

internal class VialinkProtocol : AbstractProtocol<byte[], AbstractCommand>
{
    public override bool AssembleRequest(AbstractCommand command, out byte[] data)
    {
        // The message type comes from the command, and the factory picks the request frame class
        // for that type.
        var request = ((IFrameFactory<RequestHeader, ResponseHeader>)this.FrameFactory).CreateRequest(CommandConverter.GetMessageType(command));

        if (request is BaseRequest r)
        {
            // The result of FromCommand is not checked, so a frame that cannot take the command is
            // still serialized with its current values.
            r.FromCommand(command);
        }

        data = request.ToBytes();

        if (data != null)
        {
            // Order matters here: length and CRC are written into the unescaped frame, escaping
            // then runs over the whole frame including them, and the envelope wraps the escaped
            // result.
            this.UpdateLengthAndCrc(ref data);
            data = AddEscapeSequences(data);
            data = AddEnvelope(data);
            return true;
        }
        else
        {
            return false;
        }
    }

    public override bool ParseResponse(byte[] data, out List<AbstractCommand> commands)
    {
        commands = new List<AbstractCommand>();

        bool retVal = true;

        // One buffer can hold several messages. Each is handled on its own, so a bad message does
        // not stop the ones after it.
        foreach (byte[] message in this.SeparateMessages(data))
        {
            if (CheckCrc(message))
            {
                ResponseHeader header = new();
                // A header that fails to read is skipped without a log entry and does not set
                // retVal to false.
                if (header.FromBytes(message))
                {
                    base.NotifyLogInfo(this, Level.Debug, $"Received Command: {((MessageTypes)header.MsgType)}");
                    FrameBase response = ((IFrameFactory<RequestHeader, ResponseHeader>)this.FrameFactory).CreateResponse(header.MsgType, header);

                    // FromBytes gets the length read from the header. ToCommand runs only if
                    // FromBytes succeeded, and either one failing sets retVal to false.
                    if (response.FromBytes(message, header.Length) && response.ToCommand(out AbstractCommand? command))
                    {
                        commands.Add(command);
                    }
                    else
                    {
                        retVal = false;
                    }
                }
            }
            else
            {
                // The log shows the message's last byte and the entire input buffer in hex.
                base.NotifyLogInfo(this, Level.Debug, $"CRC invalid, expected {message[^1]} data: {String.Join(' ', data.Select(c => c.ToString("X2")))}");
            }
        }

        // Example: if one message converts and another fails its frame parse, the method returns
        // false even though commands holds one entry. If CRC failures are the only problems,
        // retVal stays true, but an empty list still gives false.
        return retVal && commands.Count() > 0;
    }

    public override bool AssembleResponse(AbstractCommand command, out byte[] data)
    {
        BinarySerializable? response = null;

        // Only a command in the Responsed state gets a full response frame. WrongCommunicationMode
        // gets a bare header with error code 114, and any other state produces no data and returns
        // false.
        if (command.State == AbstractCommand.CommandState.Responsed)
        {
            base.NotifyLogInfo(this, Level.Debug, "Send response: " + command);
            // RawCommand must be the BaseRequest stored by ParseRequest, or the cast throws; its
            // header seeds the response header.
            response = ((IFrameFactory<RequestHeader, ResponseHeader>)this.FrameFactory).CreateResponse(command, ((BaseRequest)command.RawCommand!).Header);
            if (command.RawCommand is BaseRequest r)
            {
                // Links the built response back to the request frame it answers.
                r.Response = response as BaseResponse;
            }
        }
        else if (command.State == AbstractCommand.CommandState.WrongCommunicationMode)
        {
            // The response header is built from the request header, and only then is its error
            // code set.
            response = new ResponseHeader(((BaseRequest)command.RawCommand!).Header);
            ((ResponseHeader)response).ErrorCode = 114;
        }

        // data is null when no response was built or serialization returned null.
        data = response?.ToBytes();

        var handled = data != null;

        if (handled)
        {
            // Same order as in AssembleRequest: length and CRC first, then escaping, then the
            // envelope.
            this.UpdateLengthAndCrc(ref data);
            data = AddEscapeSequences(data);
            data = AddEnvelope(data);
        }

        return handled;
    }

    public override bool ParseRequest(byte[] data, out List<AbstractCommand> commands)
    {
        commands = new List<AbstractCommand>();

        bool retVal = true;

        foreach (byte[] message in this.SeparateMessages(data))
        {
            // This CheckCrc overload also yields the CRC value, which is used only in the log
            // below.
            if (CheckCrc(message, out var crc))
            {
                RequestHeader requestHader = new();
                if (requestHader.FromBytes(message))
                {
                    base.NotifyLogInfo(this, Level.Info, $"Received Request: {((MessageTypes)requestHader.MsgType)}");
                    FrameBase request = ((IFrameFactory<RequestHeader, ResponseHeader>)this.FrameFactory).CreateRequest(requestHader.MsgType, requestHader);

                    // Unlike in ParseResponse, the result of FromBytes is ignored; only ToCommand
                    // decides whether the message counts as converted.
                    request.FromBytes(message, requestHader.Length);

                    if (request.ToCommand(out AbstractCommand? command))
                    {
                        base.NotifyLogInfo(this, Level.Debug, "Received Command: " + command);
                        // Keeping the frame on the command lets AssembleResponse reach the request
                        // header later.
                        command.RawCommand = request;
                        commands.Add(command);
                    }
                    else
                    {
                        retVal = false;
                    }
                }
                else
                {
                    // A header read failure is logged but leaves retVal unchanged.
                    base.NotifyLogInfo(this, Level.Debug, "Could not read header of message: " + $"{String.Join(' ', data.Select(c => c.ToString("X2")))}");
                }
            }
            else
            {
                this.NotifyLogInfo(this, Level.Debug, $"CRC invalid, expected {crc} data: {String.Join(' ', data.Select(c => c.ToString("X2")))}");
            }
        }

        // Same rule as ParseResponse: any failed conversion, or no commands at all, returns false.
        return retVal && commands.Count() > 0;
    }
}
