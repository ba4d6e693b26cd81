using DorteNex.L3_Transport.VialinkProtocol.V16;

namespace DorteNex.L3_Transport.VialinkProtocol.V17
{
    /// <summary>
    /// Implementation of VIALINK communication protocol
    /// </summary>
    internal class VialinkProtocol : V16.VialinkProtocol
    {
        #region [Constructors]
            /// <summary>
            /// This version only inherits the previous protocol behaviour unchanged.
            /// </summary>
            public VialinkProtocol()
            {

            }
        #endregion
    }
}
