/*
 * Defines the request and response frames for the assist information query. The request becomes a
 * GetInfoAssistCommand through CommandFactory. The response is filled from a GetInfoAssistCommand,
 * copying the serial number, the two firmware version bytes and the error number into its body.
 */
using System;
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using DorteNex.Utils;

namespace DorteNex.L3_Transport.VialinkProtocol.V16.Frames
{
    /// <summary>
    /// The serial number is fixed text of 10 characters; the other fields are single bytes.
    /// </summary>
    internal class GetInfoAssistBody : BinarySerializable
    {
        public FixedText SerialNumber { get; set; }
        public byte FirmwareVersionMajor { get; set; }
        public byte FirmwareVersionMinor { get; set; }
        public byte ErrorNr { get; set; }

        public GetInfoAssistBody()
        {
            this.SerialNumber = new FixedText(10);
        }
    }

    internal class GetInfoAssistRequest : BaseRequest
    {
        public GetInfoAssistRequest() : base()
        {
            this.Header = new RequestHeader();
        }
        public override bool FromCommand(AbstractCommand command) => throw new NotImplementedException();


        public override bool ToCommand(out AbstractCommand command)
        {
            command = CommandFactory.CreateCommand(Command.GetInfoAssist, this);

            return command is not null;
        }
    }

    internal class GetInfoAssistResponse : BaseResponse
    {
        public GetInfoAssistResponse() : base()
        {
            this.Header = new ResponseHeader();
            this.Body = new GetInfoAssistBody();
            this.Header.MsgType = (ushort)MessageTypes.GetInfoAssist;
        }

        public override bool FromCommand(AbstractCommand command)
        {
            // Copied before the type check, so it changes even when a command of another type
            // makes the method return false.
            this.Header.SequenceNumber = (ushort)command.SequenceNumber;

            if (command is GetInfoAssistCommand getInfoAssist)
            {
                GetInfoAssistBody? body = this.Body as GetInfoAssistBody;
                body!.SerialNumber.Value = getInfoAssist.Serial;
                // Version parts are truncated to one byte each.
                body!.FirmwareVersionMajor = (byte)getInfoAssist.FirmwareVersion.Major;
                body!.FirmwareVersionMinor = (byte)getInfoAssist.FirmwareVersion.Minor;
                // ErrorNumber is assigned without a cast, so it is already a byte on the command.
                body!.ErrorNr = getInfoAssist.ErrorNumber;
               
                return true;
            }

            return false;
        }

        public override bool ToCommand(out AbstractCommand? command)
        {
            command = null;
            throw new NotImplementedException();
        }
    }
}
