/*
 * A pause request with no fields of its own. All its behaviour comes from EmptyRequest.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.V16.Frames;

internal class PauseRequest : EmptyRequest
{
    public PauseRequest() { }
}
