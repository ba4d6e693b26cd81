using DorteNex.L3_Transport.Command;

namespace DorteNex.L3_Transport.VialinkProtocol {
    /// <summary>
    /// Maps a command to the message type of a protocol version.
    /// </summary>
    internal interface ICommandToMsgTypeConverter {
        /// <summary>
        /// The same command can map to different numbers depending on the protocol version.
        /// </summary>
        ushort GetMessageType(AbstractCommand source);
    }
}
