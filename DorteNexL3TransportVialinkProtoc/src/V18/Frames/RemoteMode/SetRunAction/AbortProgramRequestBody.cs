/*
 * Holds the two settings that an abort-program request carries: tip ejection and going to the home
 * position.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames.RemoteMode.SetRunAction;
internal class AbortProgramRequestBody : SetActionRequestBody
{
    public TipEjection TipEjection { get; set; }
    public GotoHomePosition GotoHomePosition { get; set; }
}
