/*
 * Defines the GetInfo request and response frames and the fixed-size body the response carries. A
 * request turns into a GetInfoCommand through CommandFactory. A response is filled from a
 * GetInfoCommand in FromCommand, or turned back into one in ToCommand. Both directions map
 * versions, enums and flags between the command's types and the body's bytes and 16-bit words. The
 * two directions mirror each other field by field, except that the spare fields are never touched.
 */
using System;
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using DorteNex.Utils;

namespace DorteNex.L3_Transport.VialinkProtocol.V16.Frames
{
    /// <summary>
    /// Owner, SerialNumber and Model have private setters, so the fixed-length instances made in
    /// the constructor stay in place and callers change only their Value.
    /// </summary>
    internal class GetInfoResponseBody : BinarySerializable
    {
        public FixedText Owner { get; private set; }
        public FixedText SerialNumber { get; private set; }
        public byte FirmwareVersionMajor { get; set; }
        public byte FirmwareVersionMinor { get; set; }
        public byte BootloaderVersionMajor { get; set; }
        public byte BootloaderVersionMinor { get; set; }
        public FixedText Model { get; private set; }
        public byte Type { get; set; }
        public byte Channels { get; set; }
        /// <summary>
        /// Spare1, Spare2 and Spare3 are neither read nor written by GetInfoResponse's conversion
        /// methods.
        /// </summary>
        public byte[] Spare1 { get; set; }
        public ushort FirmwareType { get; set; }
        public byte[] Spare2 { get; set; }
        public FixedText HardwareVersion { get; set; }
        public ushort MinimalVialinkVersion { get; set; }
        public byte Spare3 { get; set; }
        public byte ViafloDeviceType { get; set; }
        public byte WriteProtect { get; set; }
        public byte BaseunitFirmwareMajor { get; set; }
        public byte BaseunitFirmwareMinor { get; set; }
        public byte ConnectedWithAssist { get; set; }
        public byte TipType { get; set; }
        public byte AssistVersionOverPipette { get; set; }
        public byte ModelNumber { get; set; }
        public ushort MinimalVialabVersion { get; set; }

        public GetInfoResponseBody()
        {
            // Text lengths are fixed here: 12 for the owner, 10 for the serial number, 5 for the
            // model and 2 for the hardware version. The spare arrays are 36 and 22 bytes,
            // zero-filled.
            this.Owner = new FixedText(12);
            this.SerialNumber = new FixedText(10);
            this.Model = new FixedText(5);
            this.Spare1 = new byte[36];
            this.Spare2 = new byte[22];
            this.HardwareVersion = new FixedText(2);
        }
    }

    internal class GetInfoRequest : BaseRequest
    {
        public GetInfoRequest() : base()
        {
            this.Header = new RequestHeader();
        }
        /// <summary>
        /// Returns true for any command without copying anything, since the constructor gives this
        /// request no body.
        /// </summary>
        public override bool FromCommand(AbstractCommand command) => true;


        public override bool ToCommand(out AbstractCommand command)
        {
            command = CommandFactory.CreateCommand(Command.GetInfo, this);

            return command is not null;
        }
    }

    internal class GetInfoResponse : BaseResponse
    {
        public GetInfoResponse() : base()
        {
            this.Header = new ResponseHeader();
            this.Body = new GetInfoResponseBody();
            this.Header.MsgType = (ushort)MessageTypes.GetInfo;
        }

        public override bool FromCommand(AbstractCommand command)
        {
            this.Header.SequenceNumber = (ushort)command.SequenceNumber;

            GetInfoResponseBody? body = this.Body as GetInfoResponseBody;
            // Only a GetInfoCommand fills the body. Any other command leaves the body untouched
            // and returns false, though the sequence number above has already been copied.
            if (command is GetInfoCommand getInfo)
            {
                body!.Owner.Value = getInfo.Owner;
                body!.SerialNumber.Value = getInfo.Serial;
                body!.FirmwareVersionMajor = (byte)getInfo.FirmwareVersion.Major;
                body!.FirmwareVersionMinor = (byte)getInfo.FirmwareVersion.Minor;
                body!.BootloaderVersionMajor = (byte)getInfo.BootloaderVersion.Major;
                body!.BootloaderVersionMinor = (byte)getInfo.BootloaderVersion.Minor;
                body!.Model.Value = getInfo.Model;
                body!.Type = (byte)getInfo.Type;
                body!.Channels = getInfo.Channels;
                body!.FirmwareType = (ushort)getInfo.Firmware;
                body!.HardwareVersion.Value = getInfo.HardwareVersion;
                // Packs major into the high byte and minor into the low byte. For example, version
                // 1.5 gives (1 << 8) | 5 = 0x0105 = 261; ToCommand unpacks the same layout.
                body!.MinimalVialinkVersion = (ushort)((getInfo.MinimalVialinkVersion.Major << 8) | getInfo.MinimalVialinkVersion.Minor);
                body!.ViafloDeviceType = (byte)getInfo.ViafloType;
                body!.WriteProtect = (byte)getInfo.Protection;
                body!.BaseunitFirmwareMajor = (byte)getInfo.BaseunitFirmwareVersion.Major;
                body!.BaseunitFirmwareMinor = (byte)getInfo.BaseunitFirmwareVersion.Minor;
                // The flag is stored as exactly 1 or 0. On the way back only 1 counts as true, so
                // any other non-zero byte reads as false.
                body!.ConnectedWithAssist = (byte)(getInfo.ConnectedOverAssist ? 1 : 0);
                body!.TipType = (byte)getInfo.Tip;
                body!.AssistVersionOverPipette = getInfo.AssistVersionOverPipette;
                body!.ModelNumber = (byte)getInfo.PipetteModel;
                body!.MinimalVialabVersion = (ushort)((getInfo.MinimalVialabVersion.Major << 8) | getInfo.MinimalVialabVersion.Minor);
                return true;
            }
            return false;
        }

        public override bool ToCommand(out AbstractCommand command)
        {
            // The command comes from CommandFactory. If it is not a GetInfoCommand the body is not
            // copied, yet the method still returns true for any non-null result.
            command = CommandFactory.CreateCommand(Command.GetInfo, this);

            if (command is GetInfoCommand getInfo)
            {
                GetInfoResponseBody? body = this.Body as GetInfoResponseBody;
                getInfo.Owner = body!.Owner.Value;
                getInfo.Serial = body!.SerialNumber.Value;
                getInfo.FirmwareVersion = new Version(body!.FirmwareVersionMajor, body!.FirmwareVersionMinor);
                getInfo.BootloaderVersion = new Version(body!.BootloaderVersionMajor, body!.BootloaderVersionMinor);
                getInfo.Model = body!.Model.Value;
                getInfo.Type = (PipetteType)body!.Type;
                getInfo.Channels = body!.Channels;
                getInfo.Firmware = (FirmwareType)body!.FirmwareType;
                getInfo.HardwareVersion = body!.HardwareVersion.Value;
                // Unpacks the word built in FromCommand. For example, 261 masks to 0x0100 >> 8 = 1
                // for major and 0x05 = 5 for minor, giving version 1.5.
                getInfo.MinimalVialinkVersion = new Version((body!.MinimalVialinkVersion & 0xff00) >> 8, body!.MinimalVialinkVersion & 0x00ff);
                getInfo.MinimalVialabVersion = new Version((body!.MinimalVialabVersion & 0xff00) >> 8, body!.MinimalVialabVersion & 0x00ff);
                getInfo.ViafloType = (ViafloType)body!.ViafloDeviceType;
                getInfo.Protection = (WriteProtect)body!.WriteProtect;
                getInfo.BaseunitFirmwareVersion = new Version(body!.BaseunitFirmwareMajor, body!.BaseunitFirmwareMinor);
                getInfo.ConnectedOverAssist = body!.ConnectedWithAssist == 1;
                getInfo.Tip = (TipType)body!.TipType;
                getInfo.AssistVersionOverPipette = body!.AssistVersionOverPipette;
                getInfo.PipetteModel = (PipetteModelNumber)body!.ModelNumber;
            }
            return command is not null;
        }
    }
}
