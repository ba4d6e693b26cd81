using DorteNex.L3_Transport.VialinkProtocol.Commands;
using DorteNex.L3_Transport.VialinkProtocol.V16.Frames;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames.RemoteMode.SetRunAction
{
    /**LLD Recovery Request Body Header (0x40) */
    internal class LldRecoveryRequestBody : SetRunActionRequestBody
    {
        #region Enums

        /* Docu: 2020-01-22_Ixveren_Comm_Interface_V17.docx
         * Chapter: 4.8.4.3. UNION: LLD recovery */
        public enum LldRecovery : byte
        {
            /// <summary>
            /// Values follow the order of the LLD recovery union, so None is 0 and each later
            /// option is one higher; reordering or inserting members changes the byte sent on the
            /// wire.
            /// </summary>
            None = 0,
            Retry,
            SetHeight,
            GotoSbo
        }

        #endregion

        #region Serialization

        #region Attributes

        #endregion

        #endregion

        #region Properties

        /* Docu: VP_020_0082_V17.doc
         * Chapter: 4.8.3 Detailed Description of SetRunAction Messages -> LLD Recovery */
        public LldRecovery RecoveryOption { get; set; }


        #endregion

        #region [Constructors]
            /// <summary>
            /// The body carries only the action type and the recovery option; deserialisation fills
            /// both from the raw frame.
            /// </summary>
            public LldRecoveryRequestBody()
            {

            }

        #endregion
    }
    /* Message ID 0x0040 (REQ)  Set Run Action (LLD Recovery) */
    internal class LldRecoveryRequest : BaseRequest
    {
        #region  [Constructors]

        /// <summary>
        /// Only the body type is set here, so callers get a body whose RecoveryOption starts at
        /// None until the frame is read.
        /// </summary>
        public LldRecoveryRequest()
        {
            Body = new LldRecoveryRequestBody();
        }

        public override bool FromCommand(L3_Transport.Command.AbstractCommand command)
        {
            throw new NotImplementedException();
        }

        public override bool ToCommand(out L3_Transport.Command.AbstractCommand command)
        {
            throw new NotImplementedException();
        }
        #endregion
    }

}
