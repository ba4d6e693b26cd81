/*
 * Builds request and response frames from a message type and a serializable header; the
 * non-generic base lets a protocol hold a factory without its header types.
 */
using DorteNex.L3_Transport.Command;
using DorteNex.Utils;

namespace DorteNex.L3_Transport.Frames {
    public interface IFrameFactory<in TRequestHeader, in TResponseHeader> : IFrameFactory
        where TRequestHeader : BinarySerializable
        where TResponseHeader : BinarySerializable {
        FrameBase CreateRequest(ushort msgType, TRequestHeader header);
        FrameBase CreateRequest(ushort msgType);
        FrameBase CreateResponse(ushort messageType, TResponseHeader header);
        /// <summary>
        /// Unlike the other overloads, this one takes the command and the request header it answers
        /// instead of a message type.
        /// </summary>
        FrameBase CreateResponse(AbstractCommand command, TRequestHeader request);
    }

    /// <summary>
    /// A frame factory without its header types.
    /// </summary>
    public interface IFrameFactory {
    }
}
