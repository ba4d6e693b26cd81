/*
 * Error-recovery frames add nothing to the empty-body request and response; EmptyRequest maps the
 * ErrorRecovery message type to its command.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.V16.Frames;

internal class ErrorRecoveryRequest : EmptyRequest
{
    public ErrorRecoveryRequest() : base()
    {
    }
}

internal class ErrorRecoveryResponse : EmptyResponse
{
    public ErrorRecoveryResponse() : base()
    {
    }
}
