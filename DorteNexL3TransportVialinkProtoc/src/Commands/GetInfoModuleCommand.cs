/*
 * Holds a module's serial number, firmware version and error code. Serial starts empty and version
 * at 0.0, not null.
 */
using System;

namespace DorteNex.L3_Transport.VialinkProtocol.Commands
{
    public class GetInfoModuleCommand : L3_Transport.Command.AbstractCommand
    {
        public string SerialNumber { get; set; }

        public Version FirmwareVersion { get; set; }

        public int ErrorCode { get; set; }

        public GetInfoModuleCommand()
        {
            SerialNumber = string.Empty;
            FirmwareVersion = new Version();
        }
    }
}
