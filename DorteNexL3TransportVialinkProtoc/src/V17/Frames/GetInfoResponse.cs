/*
 * Converts between a GetInfo command and its fixed-layout response body in both directions.
 * FromCommand copies each command property into GetInfoResponseBody, narrowing version parts and
 * enums to bytes and packing two-part versions into one ushort. ToCommand gets a command from the
 * command factory and unpacks the same fields back out. Both methods use the same encodings, so
 * values that fit in the body's field widths survive a round trip. The spare fields are never
 * touched.
 */
using System;
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using DorteNex.L3_Transport.VialinkProtocol.V16.Frames;

namespace DorteNex.L3_Transport.VialinkProtocol.V17.Frames
{
    /* Message ID 0x0001 (REQ)  Get Info */
    internal class GetInfoResponse : BaseResponse
    {
        #region [Constructors]

        /// <summary>
        /// Sets the header message type to the V16 GetInfo value, so the frame carries the correct
        /// type before any body data is filled in.
        /// </summary>
        public GetInfoResponse()
        {
            Header = new ResponseHeader();
            Body = new GetInfoResponseBody();
            Header.MsgType = (ushort)V16.MessageTypes.GetInfo;
        }
        #endregion


        /// <summary>
        /// Fill frame from command
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public override bool FromCommand(AbstractCommand command)
        {
            // The sequence number is copied before the type check, so the header is updated even
            // when the method later returns false. The value is truncated to 16 bits.
            Header.SequenceNumber = (ushort)command.SequenceNumber;

            // Relies on Body still being the GetInfoResponseBody created in the constructor;
            // otherwise body is null and the first assignment below throws.
            var body = Body as GetInfoResponseBody;
            if(command is GetInfoCommand castedCommand)
            {
                body.Owner.Value = castedCommand.Owner;
                body.SerialNumber.Value = castedCommand.Serial;
                // The byte cast keeps only the low 8 bits, so a major version of 300 would be
                // stored as 44.
                body.FirmwareVersionMajor = (byte)castedCommand.FirmwareVersion.Major;
                body.FirmwareVersionMinor = (byte)castedCommand.FirmwareVersion.Minor;
                body.BootloaderVersionMajor = (byte)castedCommand.BootloaderVersion.Major;
                body.BootloaderVersionMinor = (byte)castedCommand.BootloaderVersion.Minor;
                body.Model.Value = castedCommand.Model;
                body.Type = (byte)castedCommand.Type;
                body.Channels = castedCommand.Channels;
                body.ModuleType = (ModuleType)castedCommand.ModuleType;

                body.FirmwareType = (ushort)castedCommand.Firmware;
                body.HardwareVersion.Value = castedCommand.HardwareVersion;
                // Major goes in the high byte and minor in the low byte. For example, version 1.5
                // becomes 0x0105, which is 261.
                body.MinimalVialinkVersion = (ushort)(castedCommand.MinimalVialinkVersion.Major << 8 | castedCommand.MinimalVialinkVersion.Minor);
                body.ViafloDeviceType = (byte)castedCommand.ViafloType;
                body.WriteProtect = (byte)castedCommand.Protection;
                body.BaseunitFirmwareMajor = (byte)castedCommand.BaseunitFirmwareVersion.Major;
                body.BaseunitFirmwareMinor = (byte)castedCommand.BaseunitFirmwareVersion.Minor;
                // The boolean is stored as exactly 1 or 0, matching the check in ToCommand.
                body.ConnectedWithAssist = (byte)(castedCommand.ConnectedOverAssist ? 1 : 0);
                body.TipType = (byte)castedCommand.Tip;
                body.AssistVersionOverPipette = castedCommand.AssistVersionOverPipette;
                body.ModelNumber = (byte)castedCommand.PipetteModel;
                body.MinimalVialabVersion = (ushort)(castedCommand.MinimalVialabVersion.Major << 8 | castedCommand.MinimalVialabVersion.Minor);

                return true;
            }

            // Returning false leaves the body unchanged, but the header sequence number has
            // already been overwritten.
            return false;
        }
        public override bool ToCommand(out AbstractCommand command)
        {
            // The factory decides the concrete command. If it returns something other than a
            // GetInfoCommand, no fields are copied.
            command = CommandFactory.CreateCommand(Command.GetInfo, this);

            if(command is GetInfoCommand castedCommand)
            {
                var body = Body as GetInfoResponseBody;
                castedCommand.Owner = body.Owner.Value;
                castedCommand.Serial = body.SerialNumber.Value;
                castedCommand.FirmwareVersion = new Version(body.FirmwareVersionMajor, body.FirmwareVersionMinor);
                castedCommand.BootloaderVersion = new Version(body.BootloaderVersionMajor, body.BootloaderVersionMinor);
                castedCommand.Model = body.Model.Value;
                castedCommand.Type = (PipetteType)body.Type;
                castedCommand.Channels = body.Channels;
                castedCommand.ModuleType = (DorteNex.L3_Transport.VialinkProtocol.ModuleType)body.ModuleType;
                castedCommand.Firmware = (FirmwareType)body.FirmwareType;
                castedCommand.HardwareVersion = body.HardwareVersion.Value;

                // Reverses the packing done in FromCommand: 0x0105 splits into high byte 1 and low
                // byte 5, giving version 1.5.
                castedCommand.MinimalVialinkVersion = new Version(
                    (body.MinimalVialinkVersion & 0xFF00) >> 8,
                    body.MinimalVialinkVersion & 0x00FF);

                castedCommand.MinimalVialabVersion = new Version(
                    (body.MinimalVialabVersion & 0xFF00) >> 8,
                    body.MinimalVialabVersion & 0x00FF
                );

                castedCommand.ViafloType = (ViafloType)body.ViafloDeviceType;
                castedCommand.Protection = (WriteProtect)body.WriteProtect;
                castedCommand.BaseunitFirmwareVersion = new Version(body.BaseunitFirmwareMajor, body.BaseunitFirmwareMinor);
                // Only the exact value 1 reads as connected; any other byte reads as false.
                castedCommand.ConnectedOverAssist = body.ConnectedWithAssist == 1;
                castedCommand.Tip = (TipType)body.TipType;
                castedCommand.AssistVersionOverPipette = body.AssistVersionOverPipette;
                castedCommand.PipetteModel = (PipetteModelNumber)body.ModelNumber;
            }

            // Returns true whenever the factory produced any command, even one that is not a
            // GetInfoCommand and so received no fields.
            return command != null;
        }
    }
}
