/*
 * Request body of six bytes: the tip-load row, a full-column flag, and the X and Y positions of
 * the main and sub tips.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.V16.Frames;

using Utils;

internal class SetTipboxInfoBody : BinarySerializable
{
    public byte TiploadRow { get; set; }
    public byte TiploadColumnFull { get; set; }
    public byte MainTipXPos { get; set; }
    public byte MainTipYPos { get; set; }
    public byte SubTipXPos { get; set; }
    public byte SubTipYPos { get; set; }
}
