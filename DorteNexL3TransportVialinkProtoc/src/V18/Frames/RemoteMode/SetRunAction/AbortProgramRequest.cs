/*
 * Creates a run-action request whose body is an AbortProgramRequestBody and leaves every other
 * behavior to SetRunActionRequest.
 */
using DorteNex.L3_Transport.VialinkProtocol.V18.Frames.RemoteMode.SetRunAction;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames.RemoteMode.SetRunAction;
internal class AbortProgramRequest : SetRunActionRequest
{
    public AbortProgramRequest() : base()
    {
        Body = new AbortProgramRequestBody();
    }
}
