/*
 * Defines the request and response frames for the free user space query. The response body carries
 * a single 16-bit value filled from a GetFreeUserSpaceCommand, and the request turns into that
 * command through CommandFactory.
 */
using System;
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using DorteNex.Utils;

namespace DorteNex.L3_Transport.VialinkProtocol.V16.Frames
{
    internal class GetFreeUserSpaceBody : BinarySerializable
    {
        public ushort FreeUserSpace { get; set; }
    }
    internal class GetFreeUserSpaceRequest : BaseRequest
    {
        public GetFreeUserSpaceRequest() : base()
        {
            this.Header = new RequestHeader();
        }
        public override bool FromCommand(AbstractCommand command) => throw new NotImplementedException();

        public override bool ToCommand(out AbstractCommand command)
        {
            command = CommandFactory.CreateCommand(Command.GetFreeUserSpace, this);

            return command is not null;
        }
    }
    internal class GetFreeUserSpaceResponse : BaseResponse
    {
        public GetFreeUserSpaceResponse() : base()
        {
            this.Header = new ResponseHeader();
            this.Body = new GetFreeUserSpaceBody();
            // The message type is set here as a literal number. CreateResponse with a received
            // header replaces this header entirely.
            this.Header.MsgType = 1027;
        }
        public override bool ToCommand(out AbstractCommand? command)
        {
            command = null;

            throw new NotImplementedException();
        }

        public override bool FromCommand(AbstractCommand command)
        {
            // Copied before the type check, so the sequence number changes even when the command
            // is of another type and the method returns false.
            this.Header.SequenceNumber = (ushort)command.SequenceNumber;

            if (command is GetFreeUserSpaceCommand getFreeUserSpace)
            {
                (this.Body as GetFreeUserSpaceBody)!.FreeUserSpace = getFreeUserSpace.FreeUserSpace;
                return true;
            }
            return false;
        }
    }
}
