using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.Frames;
using DorteNex.L3_Transport.VialinkProtocol.V16.Frames;


namespace DorteNex.L3_Transport.VialinkProtocol.V17.Frames
{
    /// <summary>
    /// Implementataion of VIALINK communication objects factory
    /// </summary>
    internal class FrameFactory : V16.Frames.FrameFactory
    {
        #region Methods

        /// <summary>
        /// Create request with empty body
        /// </summary>
        /// <param name="msgType">Type of request</param>
        /// <returns>Request instance</returns>
        /// <exception cref="System.NotSupportedException"></exception>
        public override FrameBase CreateRequest(ushort msgType)
        {
            BaseRequest frame;

            // Only message type 1 (Get Info) is overridden, to use the newer frame with the larger
            // body; every other type is left to the base factory.
            switch (msgType)
            {
                case 1:
                    frame = new GetInfoRequest();
                    break;
                default:
                    frame = (BaseRequest) base.CreateRequest(msgType);
                    break;
            }
            // The header type is always set to the requested value, even when the base factory
            // produced the frame.
            frame.Header.MsgType = msgType;
            return frame;
        }

        /// <summary>
        /// Create request with header and empty body
        /// </summary>
        /// <param name="msgType">Type of request</param>
        /// <param name="header">Request header</param>
        /// <returns>Request instance</returns>
        /// <exception cref="System.NotSupportedException"></exception>
        public override FrameBase CreateRequest(ushort msgType, RequestHeader header)
        {
            // Building through the single-argument overload keeps the Get Info override, then the
            // caller's header replaces the default one.
            BaseRequest frame = (BaseRequest) CreateRequest(msgType);

            // The supplied header replaces the one set above, so its MsgType is what goes on the
            // wire.
            frame.Header = header;
            return frame;

        }

        /// <summary>
        /// Create response with empty body
        /// </summary>
        /// <param name="messageType">Type of response</param>
        /// <param name="header">Response header</param>
        /// <returns>Response instance</returns>
        /// <exception cref="System.NotSupportedException"></exception>
        public override FrameBase CreateResponse(ushort messageType, ResponseHeader header)
        {

            BaseResponse frame;

            switch (messageType)
            {
                case 1:
                    frame = new GetInfoResponse();
                    break;
                default:
                    frame = (BaseResponse) base.CreateResponse(messageType, header);
                    break;
            }

            // The given header always replaces the one the frame built itself, even the Get Info
            // header.
            frame.Header = header;

            return frame;
        }

        /// <summary>
        ///  Create response according to command
        /// </summary>
        /// <param name="command">Command</param>
        /// <param name="request">Request header</param>
        /// <returns>Response instance</returns>
        /// <exception cref="System.NotSupportedException"></exception>
        public override FrameBase CreateResponse(AbstractCommand command, RequestHeader request)
        {
            BaseResponse responseFrame;

            // Get Info commands get the newer response frame so the extended fields are written.
            if (command is Commands.GetInfoCommand)
            {
                responseFrame = new GetInfoResponse();
            }
            else
            {
                responseFrame = (BaseResponse ) base.CreateResponse(command, request);
            }

            // The null checks allow for the base factory returning no frame; a null frame is
            // passed back as is.
            responseFrame?.FromCommand(command);

            // The header is copied from the request after filling, so the response answers that
            // request.
            responseFrame?.Header?.SetHeader(request);

            return responseFrame;
        }

        #endregion
    }
}
