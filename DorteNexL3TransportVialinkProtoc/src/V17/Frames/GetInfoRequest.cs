namespace DorteNex.L3_Transport.VialinkProtocol.V17.Frames
{
    /* Message ID 0x0001 (REQ)  Get Info */
    internal class GetInfoRequest : V16.Frames.GetInfoRequest
    {

    }
}
