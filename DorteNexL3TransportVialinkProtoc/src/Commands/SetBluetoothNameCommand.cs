/*
 * Holds the Bluetooth name to set. It starts null, which the string concatenation prints as
 * nothing.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.Commands
{
    public class SetBluetoothNameCommand : L3_Transport.Command.AbstractCommand
    {
        public string BluetoothName { get; set; }

        public override string ToString()
        {
            return base.ToString() + " -> BluetoothName: " + BluetoothName + " ";
        }
    }
}
