/*
 * Serializes a service-history entry as a 12-character timestamp, a CR byte, UTF-8 text and an LF
 * byte. FromBytes reads that layout back, and ToBytes writes it in the same order.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.V16.Frames;

using System.Text;
using System.Collections.Generic;

using Utils;

internal class ServiceHistoryDataBody : BinarySerializable
{
    // FORMAT: yyyyMMddHHmm<CR>Text<LF>
    public string DateTimeString { get; set; }
    public byte Cr { get; set; }
    public DynamicLengthText Text { get; set; }

    public byte Lf { get; set; }

    public ServiceHistoryDataBody()
    {
        // CR (13) and LF (10) are fixed delimiters. FromBytes skips the CR and never reads either
        // byte back.
        Cr = 13;
        Lf = 10;
        Text = new DynamicLengthText();
        DateTimeString = string.Empty;
    }

    public override bool FromBytes(byte[] data, ref int currentIndex)
    {
        DateTimeString = Encoding.UTF8.GetString(data, currentIndex, 12);
        // Skips the 12 timestamp characters plus the CR. Starting at 0 in a 20-byte buffer, the
        // text starts at 13.
        currentIndex += 13;
        // The rest of the buffer up to the trailing LF becomes the text.
        Text.Value = Encoding.UTF8.GetString(data, currentIndex, data.Length - currentIndex - 1);
        return true;
    }

    /// <summary>
    /// DateTimeString is written as it is, so it must already be 12 characters for FromBytes to
    /// read it back correctly.
    /// </summary>
    public override byte[] ToBytes()
    {

        List<byte> bytes = [.. Encoding.UTF8.GetBytes(DateTimeString)];
        bytes.Add(Cr);
        bytes.AddRange([.. Text.AsByteArray]);
        bytes.Add(Lf);

        return [.. bytes];
    }
}
