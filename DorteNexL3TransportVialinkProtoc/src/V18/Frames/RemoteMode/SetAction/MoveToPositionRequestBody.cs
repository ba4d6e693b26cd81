namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames.RemoteMode.SetAction
{
    /**MOVE to Position  Request Header (0x90) */
    internal class MoveToPositionRequestBody : SetActionRequestBody
    {
        #region Serialization

        #region Attributes
        /* Docu: 2020-01-22_Ixveren_Comm_Interface_V17.docx
         * Chapter: 4.8.6.25. UNION: MOVE to Position */

        #endregion

        #endregion

        #region Properties
        /* Page: 118 Chapter: 4.8.6.3. Request Body -> [MOVE to Position header] */
        public uint XPosition { get; set; }         // [.  ][.  ] DW       [µ m]       X-Axis Position
        /// <summary>
        /// Y is the only signed axis, so it may hold negative micrometre values; X and Z cannot.
        /// </summary>
        public int YPosition { get; set; }          // [.  ][.  ] ddW      [µ m]       Y-Axis Position
        public uint ZPosition { get; set; }         // [.  ][.  ] DW       [µ m]       Z-Axis Position
        /// <summary>
        /// Spacing is 16 bits, so it is limited to 0 to 65535 µm.
        /// </summary>
        public ushort Spacing { get; set; }         // [.  ][.  ] W        [µ m]       Spacing for consecutive moves to the same Axis

        #endregion

        #region [Constructors]
            /// <summary>
            /// All fields start at zero until the frame is deserialised.
            /// </summary>
            public MoveToPositionRequestBody()
            {

            }
        #endregion
    }
}
