/*
 * Command with byte-sized tip box data: a tipload row, a full-column flag, and X/Y positions for a
 * main tip and a sub tip.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.Commands
{
    public class SetTipboxInfoCommand : L3_Transport.Command.AbstractCommand
    {
        public byte TiploadRow { get; set; }

        public bool TiploadColumnFull { get; set; }

        public byte MainTipXPos { get; set; }

        public byte MainTipYPos { get; set; }

        public byte SubTipXPos { get; set; }

        public byte SubTipYPos { get; set; }
    }
}
