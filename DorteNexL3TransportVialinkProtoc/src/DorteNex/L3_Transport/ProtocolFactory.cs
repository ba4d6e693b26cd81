/*
 * Maps a Protocols value to a protocol instance. For each known value it creates the instance,
 * gives it a frame factory, then gives it a command-to-message-type converter, and returns it
 * ready for use. Any other value returns a NullProtocol, whose assemble and parse calls return
 * false, instead of throwing.
 */
using DorteNex.L3_Transport.VialinkProtocol;
using DorteNex.L3_Transport.VialinkProtocol.V16;
using DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using DorteNex.L3_Transport.VialinkProtocol.V17;
using DorteNex.L3_Transport.VialinkProtocol.V18;

namespace DorteNex.L3_Transport
{
    public static class ProtocolFactory
    {
        public static IProtocol CreateProtocol(Protocols type)
        {
            switch (type)
            {
                // Vialink_V15 is served by the V16 protocol class with the V16 frame factory and
                // the V16 converter.
                case Protocols.Vialink_V15:
                    var v16 = new VialinkProtocol.V16.VialinkProtocol();
                    v16.SetFrameFactory<RequestHeader, ResponseHeader>(new FrameFactory());
                    v16.SetCommandToMessageTypeConverter(new VialinkProtocol.V16.CommandToMessageTypeConverter());
                    return v16;
                case Protocols.Vialink_V17:
                    var v17 = new VialinkProtocol.V17.VialinkProtocol();
                    // V17 gets its own frame factory but reuses the V16 command converter. All
                    // three cases pass the same RequestHeader and ResponseHeader type arguments.
                    v17.SetFrameFactory<RequestHeader, ResponseHeader>(new VialinkProtocol.V17.Frames.FrameFactory());
                    v17.SetCommandToMessageTypeConverter(new VialinkProtocol.V16.CommandToMessageTypeConverter());
                    return v17;
                case Protocols.Vialink_V18:
                    var v18 = new VialinkProtocol.V18.VialinkProtocol();
                    v18.SetFrameFactory<RequestHeader,ResponseHeader>(new VialinkProtocol.V18.Frames.FrameFactory());
                    v18.SetCommandToMessageTypeConverter(new VialinkProtocol.V18.CommandToMessageTypeConverter());
                    return v18;
            }
            return new NullProtocol();
        }
    }
}
