/*
 * Holds one service history entry to write, with time stamp, index, text and a total entry count.
 * Entry starts null.
 */
using System;

namespace DorteNex.L3_Transport.VialinkProtocol.Commands
{
    public class WriteServiceHistoryEntryCommand : L3_Transport.Command.AbstractCommand
    {
        public DateTime TimeStamp { get; set; }
        public int EntryIndex { get; set; }
        public string Entry { get; set; }
        public int NumberOfEntries { get; set; }

        public WriteServiceHistoryEntryCommand()
        {
            
        }
    }
}
