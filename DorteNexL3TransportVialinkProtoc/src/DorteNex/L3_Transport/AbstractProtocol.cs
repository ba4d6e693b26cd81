/*
 * Generic base that joins the Vialink framing helpers it inherits to the IProtocol contract,
 * leaving the four assemble and parse methods to subclasses. FrameFactory and CommandConverter
 * start as null and stay null until SetFrameFactory and SetCommandToMessageTypeConverter are
 * called, so a creator must call both before the protocol is used.
 */
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.Frames;
using DorteNex.L3_Transport.VialinkProtocol;
using DorteNex.Utils;

namespace DorteNex.L3_Transport
{
    internal abstract class AbstractProtocol<TBaseType, TCommand> : VialinkProtocolBase, IProtocol<TBaseType, TCommand> where TBaseType : class
    {
        public abstract bool AssembleResponse(TCommand command, out TBaseType? data);
        public abstract bool ParseRequest(TBaseType data, out List<TCommand> commands);
        public abstract bool AssembleRequest(TCommand command, out TBaseType? data);
        public abstract bool ParseResponse(TBaseType data, out List<TCommand> commands);

        public IFrameFactory FrameFactory { get; private set; }
        public ICommandToMsgTypeConverter CommandConverter { get; private set; }

        /// <summary>
        /// The typed factory is stored through the non-generic IFrameFactory property, so the
        /// header type arguments are checked only here and are not kept.
        /// </summary>
        public void SetFrameFactory<TRequestHeader, TResponseHeader>(IFrameFactory<TRequestHeader, TResponseHeader> factory)
        where TRequestHeader : BinarySerializable
        where TResponseHeader : BinarySerializable
        {
            FrameFactory = factory;
        }

        public void SetCommandToMessageTypeConverter(ICommandToMsgTypeConverter converter)
        {
            CommandConverter = converter;
        }
    }
}
