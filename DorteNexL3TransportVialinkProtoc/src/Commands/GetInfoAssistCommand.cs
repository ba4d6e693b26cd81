/*
 * Holds a serial, firmware version, error number and connected external module value read back for
 * the assist query.
 */
using System;

namespace DorteNex.L3_Transport.VialinkProtocol.Commands
{
    public class GetInfoAssistCommand : L3_Transport.Command.AbstractCommand
    {
        public string Serial { get; set; }
        public Version FirmwareVersion { get; set; }

        public byte ErrorNumber { get; set; }
        public ConnectedExternalModule ConnectedExternalModule { get; set; }
    }

}
