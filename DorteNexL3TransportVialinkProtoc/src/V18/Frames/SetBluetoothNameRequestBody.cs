/*
 * Holds the Bluetooth name as a FixedText.
 */
using DorteNex.Utils;
using V16 = DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using V17 = DorteNex.L3_Transport.VialinkProtocol.V17.Frames;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;
internal class SetBluetoothNameRequestBody : BinarySerializable
{
    public FixedText BluetoothName { get; private set; }
    public SetBluetoothNameRequestBody()
    {
        // It is created once, with 30, and the private setter keeps that instance for the body's
        // lifetime.
        BluetoothName = new(30);
    }
}
