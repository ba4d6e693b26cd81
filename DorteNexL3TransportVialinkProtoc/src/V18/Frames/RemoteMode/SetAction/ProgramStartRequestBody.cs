/*
 * Body of the start-program request: a fixed-text program name created with length 32, followed by
 * the program type and the step to start from.
 */
using DorteNex.Utils;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames.RemoteMode.SetAction
{
    /**StartProgram Request Body Header (0x93) for VCP */
    internal class ProgramStartRequestBody : SetActionRequestBody
    {


        #region Serialization
        #endregion

        #region Attributes
        #endregion

        #region Properties
        /* PAGE: 128 */
        public FixedText ProgramName { get; set; }
        public ProgramType ProgramType { get; set; }
        public ushort StartFromStep { get; set; }
        #endregion

        #region [Constructors]
        public ProgramStartRequestBody()
        {
            // Only the name needs constructing. ProgramType and StartFromStep keep their default
            // zero values until deserialization or assignment.
            ProgramName = new FixedText(32);
        }
        #endregion
    }
}
