/*
 * Holds one service history entry read back, with a flag for when the requested entry is not
 * available.
 */
using System;
namespace DorteNex.L3_Transport.VialinkProtocol.Commands
{
    public class ReadServiceHistoryEntryCommand : L3_Transport.Command.AbstractCommand
    {
        public bool EntryNotAvailable { get; set; }
        public int EntryIndex { get; set; }
        public DateTime TimeStamp { get; set; }
        public string Entry { get; set; }
        /// <summary>
        /// Copies all four fields from other and returns true in every case. A null other throws,
        /// and Entry ends up referring to the same string.
        /// </summary>
        public bool CopyContentFrom(ReadServiceHistoryEntryCommand other)
        {
            EntryNotAvailable = other.EntryNotAvailable;
            EntryIndex = other.EntryIndex;
            TimeStamp = other.TimeStamp;
            Entry = other.Entry;
            return true;
        }
        public ReadServiceHistoryEntryCommand()
        {

        }
    }
}
