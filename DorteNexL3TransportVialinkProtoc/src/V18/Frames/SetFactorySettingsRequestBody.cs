/*
 * Payload of a set-factory-settings request: a serial number held as a FixedText created with 10,
 * and a V17 module type. Unlike the Bluetooth name, the serial property has a public setter.
 */
using DorteNex.Utils;
using V16 = DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using V17 = DorteNex.L3_Transport.VialinkProtocol.V17.Frames;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;
internal class SetFactorySettingsRequestBody : BinarySerializable
{
    public FixedText SerialNumber { get; set; }
    public V17.Frames.ModuleType ModuleType { get; set; }

    public SetFactorySettingsRequestBody() : base()
    {
        SerialNumber = new(10);
    }
}
