/*
 * Defines the status query frames: a request with no body that accepts only a GetStatusCommand,
 * and a response whose body is filled field by field from a GetStatusCommand. Step numbers, error
 * codes, delay times and tip-load positions are copied across. Enums are narrowed to their byte or
 * 16-bit slots, and the column-full flag becomes 1 or 0.
 */
using System;
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using DorteNex.Utils;

namespace DorteNex.L3_Transport.VialinkProtocol.V16.Frames
{
    /// <summary>
    /// Status and the two step numbers are 16-bit, the two delay times are 32-bit, and every other
    /// field is one byte.
    /// </summary>
    internal class GetStatusResponseBody : BinarySerializable
    {
        public ushort Status { get; set; }
        public ushort MasterStepNumber { get; set; }
        public byte MasterStepType { get; set; }
        public ushort SubStepNumber { get; set; }
        public byte SubStepType { get; set; }
        public byte ErrorCode { get; set; }
        public byte ErrorCodeAssistPlus { get; set; }
        public uint TotalDelayTime { get; set; }
        public uint RemainingDelayTime { get; set; }
        public byte SkipDelayAllowed { get; set; }
        public byte TiploadRow { get; set; }
        public byte TiploadColumnFull { get; set; }
        public byte MainTiptypeLoadPositionY { get; set; }
        public byte MainTiptypeLoadPositionX { get; set; }
        public byte SubTiptypeLoadPositionX { get; set; }
        public byte SubTiptypeLoadPositionY { get; set; }
        public byte TipType { get; set; }
        public byte TipLoaded { get; set; }
    }
    internal class GetStatusRequest : BaseRequest
    {
        public GetStatusRequest() : base()
        {
            this.Header = new RequestHeader();
        }
        /// <summary>
        /// Only confirms the command type. Nothing is copied because the request carries no body,
        /// and any other command gives false.
        /// </summary>
        public override bool FromCommand(AbstractCommand command)
        {
            if (command is GetStatusCommand)
            {
                return true;
            }

            return false;
        }

        public override bool ToCommand(out AbstractCommand command)
        {

            command = CommandFactory.CreateCommand(Command.GetStatus, this);

            return command is not null;
        }

    }

    internal class GetStatusResponse : BaseResponse
    {
        public GetStatusResponse() : base()
        {
            this.Header = new ResponseHeader();
            this.Body = new GetStatusResponseBody();
            this.Header.MsgType = (ushort)MessageTypes.GetStatus;
        }

        public override bool FromCommand(AbstractCommand command)
        {
            // Copied before the type check, so a non-status command still changes the header's
            // sequence number. The body then keeps its old values and false is returned.
            this.Header.SequenceNumber = (ushort)command.SequenceNumber;

            var body = this.Body as GetStatusResponseBody;
            if (command is GetStatusCommand getStatus)
            {
                body!.Status = (ushort)getStatus.Status;
                body!.MasterStepNumber = getStatus.MasterStepNumber;
                body!.MasterStepType = (byte)getStatus.MasterStepType;
                body!.SubStepNumber = getStatus.SubStepNumber;
                body!.SubStepType = (byte)getStatus.SubStepType;
                // The command's ErrorCodePipette lands in the body's ErrorCode field, and the
                // Assist error code has its own byte. Both are assigned without a cast, so they
                // are bytes on the command too.
                body!.ErrorCode = getStatus.ErrorCodePipette;
                body!.ErrorCodeAssistPlus = getStatus.ErrorCodeAssistPlus;
                body!.TotalDelayTime = getStatus.TotalDelayTime;
                body!.RemainingDelayTime = getStatus.RemainingDelayTime;
                // SkipDelayAllowed and TipLoaded are cast rather than tested like
                // TiploadColumnFull, so their numeric value is stored as is. A value over 255 in a
                // wider type keeps only its low byte.
                body!.SkipDelayAllowed = (byte)getStatus.SkipDelayAllowed;
                body!.TiploadRow = getStatus.TiploadRow;
                body!.TiploadColumnFull = (byte)(getStatus.TiploadColumnFull ? 1 : 0);
                body!.MainTiptypeLoadPositionX = getStatus.MainTiptypeLoadPositionX;
                body!.MainTiptypeLoadPositionY = getStatus.MainTiptypeLoadPositionY;
                body!.SubTiptypeLoadPositionX = getStatus.SubTiptypeLoadPositionX;
                body!.SubTiptypeLoadPositionY = getStatus.SubTiptypeLoadPositionY;
                body!.TipType = (byte)getStatus.TipType;
                body!.TipLoaded = (byte)getStatus.TipLoaded;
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
