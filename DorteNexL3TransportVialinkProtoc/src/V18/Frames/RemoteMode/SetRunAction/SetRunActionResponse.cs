/*
 * Set-run-action response that adds nothing to the EmptyResponse base class.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames.RemoteMode.SetRunAction
{
    /* page:97 */
    internal class SetRunActionResponse : EmptyResponse
    {
        public SetRunActionResponse()
        {
        }
    }
}
