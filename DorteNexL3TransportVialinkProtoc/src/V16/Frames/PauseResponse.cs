/*
 * A pause reply with no fields of its own. All its behaviour comes from EmptyResponse.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.V16.Frames;

internal class PauseResponse : EmptyResponse
{
    public PauseResponse(){}
}
