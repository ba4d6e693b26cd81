/*
 * Request frame header: a ushort length, a byte CRC, a ushort sequence number, a byte resend flag
 * and a ushort message type.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.V16.Frames;

using Utils;

public class RequestHeader : BinarySerializable
{
    public ushort Length { get; set; }
    public byte Crc { get; set; }
    public ushort SequenceNumber { get; set; }
    public byte ResendFlag { get; set; }
    public ushort MsgType { get; set; }
}
