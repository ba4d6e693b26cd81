/*
 * Collects listed files as name and size pairs. Files starts as an empty list so entries can be
 * appended without a null check.
 */
using DorteNex.L3_Transport.Command;
using System.Collections.Generic;

namespace DorteNex.L3_Transport.VialinkProtocol.Commands
{
    public class ListApplicationsCommand : AbstractCommand
    {
        public List<FileInfo> Files { get; set; }

        public struct FileInfo
        {
            public string Name;
            public long Size;
        }

        public ListApplicationsCommand() : base()
        {
            Files = new List<FileInfo>();
        }
    }
}
