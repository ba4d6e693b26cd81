/*
 * Continue frames reuse the empty-body request and response unchanged; EmptyRequest maps the
 * ProgramContinue message type to the Continue command.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.V16.Frames;

internal class ContinueRequest : EmptyRequest
{
    public ContinueRequest() : base()
    {
    }
}

internal class ContinueResponse : EmptyResponse
{
    public ContinueResponse() : base()
    {
    }
}
