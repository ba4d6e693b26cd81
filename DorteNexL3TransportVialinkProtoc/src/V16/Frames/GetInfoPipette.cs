/*
 * Defines the request and response frames for the pipette information query. The request becomes a
 * GetInfoPipetteCommand through CommandFactory. The response copies the serial number, firmware
 * version, model number and error number from a GetInfoPipetteCommand into its body. The body is
 * laid out like the assist body plus one model byte.
 */
using System;
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using DorteNex.Utils;

namespace DorteNex.L3_Transport.VialinkProtocol.V16.Frames
{
    internal class GetInfoPipetteBody : BinarySerializable
    {
        public FixedText SerialNumber { get; set; }
        public byte FirmwareVersionMajor { get; set; }
        public byte FirmwareVersionMinor { get; set; }
        public byte ModelNumber { get; set; }
        public byte ErrorNr { get; set; }

        /// <summary>
        /// The serial number is held as fixed text of 10 characters, the same length the GetInfo
        /// body uses.
        /// </summary>
        public GetInfoPipetteBody()
        {
            this.SerialNumber = new FixedText(10);
        }
    }

    internal class GetInfoPipetteRequest : BaseRequest
    {
        public GetInfoPipetteRequest() : base()
        {
            this.Header = new RequestHeader();
        }
        public override bool FromCommand(AbstractCommand command) => throw new NotImplementedException();


        public override bool ToCommand(out AbstractCommand command)
        {
            command = CommandFactory.CreateCommand(Command.GetInfoPipette, this);

            return command is not null;
        }
    }

    internal class GetInfoPipetteResponse : BaseResponse
    {
        public GetInfoPipetteResponse() : base()
        {
            this.Header = new ResponseHeader();
            this.Body = new GetInfoPipetteBody();
            this.Header.MsgType = (ushort)MessageTypes.GetInfoPipette;
        }

        public override bool FromCommand(AbstractCommand command)
        {
            // Taken before the type check, so a command of another type still updates the header's
            // sequence number. In that case the body stays unchanged and false is returned.
            this.Header.SequenceNumber = (ushort)command.SequenceNumber;

            if (command is GetInfoPipetteCommand getInfoPipette)
            {
                GetInfoPipetteBody? body = this.Body as GetInfoPipetteBody;
                body!.SerialNumber.Value = getInfoPipette.Serial;
                // Version parts and model are each cast to one byte. Values above
                // 255 wrap.
                body!.FirmwareVersionMajor = (byte)getInfoPipette.FirmwareVersion.Major;
                body!.FirmwareVersionMinor = (byte)getInfoPipette.FirmwareVersion.Minor;
                // The model goes into the same single-byte ModelNumber slot that the GetInfo body
                // uses.
                body!.ModelNumber = (byte)getInfoPipette.PipetteModel;
                body!.ErrorNr = getInfoPipette.ErrorNumber;
               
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
