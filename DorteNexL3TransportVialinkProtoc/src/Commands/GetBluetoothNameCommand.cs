/*
 * Reuses the set-name command's field for a name read back, starting it empty.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.Commands
{
    public class GetBluetoothNameCommand : SetBluetoothNameCommand
    {
        public GetBluetoothNameCommand()
        {
        this.BluetoothName = string.Empty;
        }
    }
}
