using DorteNex.Utils;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames.RemoteMode.SetRunAction
{
    /**Set Run Action Request Body Header (0x40) */
    internal class SetRunActionRequestBody : BinarySerializable
    {        
        #region Enums
       
        /* Docu: 2020-01-22_Ixveren_Comm_Interface_V17.docx
         * Chapter: 4.8.4.1. Fixed Data Fields  */
        public enum RunActionType : byte
        {
            /// <summary>
            /// Values are the action type byte on the wire, in this order; ToCommand casts them
            /// straight into the command-side RunActionType, so both enums must keep the same
            /// numbering.
            /// </summary>
            None = 0,
            Pause,
            Continue,
            Abort,
            Retry,
            LldRecovery
        }

        #endregion


        #region Properties

        /* Page: 71 Chapter: 4.8.1.2. Request Header */
        public RunActionType Type { get; set; }            // [.  ][.  ] B        Action Type

        #endregion

        #region [Constructors]

        /// <summary>
        /// This body holds only the action type; Abort and LldRecovery re-read the same raw bytes
        /// with a wider body to get their extra fields.
        /// </summary>
        public SetRunActionRequestBody()
        {

        }
        #endregion
    }
}
