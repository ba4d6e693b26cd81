/*
 * ZalleRex status request frame; it adds nothing to the empty request base.
 */
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using DorteNex.Utils;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;

internal class GetStatusZalleRexRequest: EmptyRequest
{
    
}
