/*
 * Carries one file-system access step with a file name, size and raw bytes. The Mode alone decides
 * whether a reply is expected.
 */
using DorteNex.L3_Transport.Command;
using System.Collections.Generic;

namespace DorteNex.L3_Transport.VialinkProtocol.Commands
{
    public class FileSystemAccessCommand : AbstractCommand
    {
        public FileAccessMode Mode { get; set; }
        public string FsFileName { get; set; }
        public long FileSize { get; set; }
        public List<byte> RawData { get; set; }

        public FileSystemAccessCommand() : base()
        {
            RawData = new List<byte>();
        }

        public override bool HasResponse
        {
            get
            {
                // Open in either direction and Read expect a response. Write, Close and any
                // unlisted mode do not.
                return Mode switch
                {
                    FileAccessMode.Open_Write => true,
                    FileAccessMode.Open_Read => true,
                    FileAccessMode.Write => false,
                    FileAccessMode.Read => true,
                    FileAccessMode.Close => false,
                    _ => false
                };
            }
        }
    }
}
