using DorteNex.L3_Transport.Frames;
using System.Collections.Generic;
using DorteNex.Utils;
using UTILS;

namespace DorteNex.L3_Transport {
    /// <summary>
    /// Protocol that turns commands into data of type TBaseType and back, in both the request and
    /// the response direction.
    /// </summary>
    public interface IProtocol<TBaseType, TCommand> : IProtocol, ILoggable {
        /// <summary>
        /// Both header types must be BinarySerializable, matching the constraints of IFrameFactory.
        /// </summary>
        void SetFrameFactory<TRequestHeader, TResponseHeader>(IFrameFactory<TRequestHeader, TResponseHeader> factory)
            where TRequestHeader : BinarySerializable
            where TResponseHeader : BinarySerializable;

        /// <summary>
        /// Gives the factory without its header type parameters.
        /// </summary>
        IFrameFactory FrameFactory { get; }

        /// <summary>
        /// Assemble/Serialize a command.
        /// </summary>
        /// <returns>Serialized data</returns>
        bool AssembleResponse(TCommand command, out TBaseType data);

        /// <summary>
        /// Parse/Deserialize/Assemble a command.
        /// </summary>
        /// <param name="data">data to be parsed</param>
        /// <param name="commands">assembled/deserialized command</param>
        /// <returns>Return if the command is complete</returns>
        bool ParseRequest(TBaseType data, out List<TCommand> commands);

        /// <summary>
        /// Assemble/Serialize a command.
        /// </summary>
        /// <param name="command">Command to assemble/serialize</param>
        /// <param name="data">Data representing the command</param>
        /// <returns>Indicating success</returns>
        bool AssembleRequest(TCommand command, out TBaseType data);

        /// <summary>
        /// Parse/Deserialize/Assemble a command.
        /// </summary>
        /// <param name="data">Data to parse</param>
        /// <param name="commands">Assembled/deserialized command</param>
        /// <returns>Return if the command is complete</returns>
        bool ParseResponse(TBaseType data, out List<TCommand> commands);
    }

    /// <summary>
    /// A protocol without its data and command types; it carries the protocol's log events.
    /// </summary>
    public interface IProtocol : ILoggable {
    }

    /// <summary>
    /// Selects the protocol implementation created by ProtocolFactory.
    /// </summary>
    public enum Protocols {
        Vialink_V15,
        Vialink_V17,
        Vialink_V18,
        ComTool
    }
}
