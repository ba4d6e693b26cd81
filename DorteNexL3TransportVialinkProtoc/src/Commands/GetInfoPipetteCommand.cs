/*
 * Holds serial, firmware version, pipette model and error number read back. With no constructor,
 * Serial and FirmwareVersion start null.
 */
using System;

namespace DorteNex.L3_Transport.VialinkProtocol.Commands
{
    public class GetInfoPipetteCommand : L3_Transport.Command.AbstractCommand
    {
        public string Serial { get; set; }
        public Version FirmwareVersion { get; set; }
        public PipetteModelNumber PipetteModel { get; set; }

        public byte ErrorNumber { get; set; }

    }
}
