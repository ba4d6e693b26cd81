/*
 * Response frame header. It has the request header's fields plus a ushort error code. SetHeader,
 * which the second constructor calls, echoes the request's sequence number and message type and
 * sets Length.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.V16.Frames;

using Utils;

public class ResponseHeader : BinarySerializable
{
    public ushort Length { get; set; }
    public byte Crc { get; set; }
    public ushort SequenceNumber { get; set; }
    public byte ResendFlag { get; set; }
    public ushort MsgType { get; set; }
    public ushort ErrorCode { get; set; }

    public ResponseHeader() : base() { }

    public ResponseHeader(RequestHeader header) : this()
    {
        SetHeader(header);
    }

    /// <summary>
    /// This method will update the necessary header fields.
    /// </summary>
    public void SetHeader(RequestHeader header)
    {
        // Echoing the sequence number and type lets the reply be matched to its request.
        SequenceNumber = header.SequenceNumber;
        MsgType = header.MsgType;
        // Length is the size of this header's own serialized form, without any body.
        Length = (ushort)ToBytes().Length;
    }
}
