/*
 * Exposes the V18 protocol as the V17 implementation, with no members added.
 */
using DorteNex.L2_Device;
using DorteNex.L3_Transport.VialinkProtocol.V17;

namespace DorteNex.L3_Transport.VialinkProtocol.V18
{
    internal class VialinkProtocol : L3_Transport.VialinkProtocol.V17.VialinkProtocol
    {
    }
}
