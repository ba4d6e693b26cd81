/*
 * Fills a file read or write response frame from a FileSystemAccessCommand. A different command
 * type gives false and leaves the frame untouched.
 */
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using System.Linq;

namespace DorteNex.L3_Transport.VialinkProtocol.V16.Frames.FileSystemManagement
{
    internal class FileAccessReadWriteResponse : BaseResponse
    {
        public FileAccessReadWriteResponse() : base()
        {
            Body = new FileAccessReadWriteBody();
            Header = new ResponseHeader();
        }

        public override bool ToCommand(out AbstractCommand command)
        {
            throw new NotImplementedException();
        }


        public override bool FromCommand(AbstractCommand command)
        {
            if (command is FileSystemAccessCommand c)
            {
                FileAccessReadWriteBody b = (FileAccessReadWriteBody)Body;

                switch (c.Mode)
                {
                    case FileAccessMode.Write:
                        {
                            // Nothing is copied for Write; the body keeps whatever data it already
                            // had.
                            break;
                        }
                    case FileAccessMode.Read:
                        {
                            // ToArray copies the list, so later changes to RawData do not alter
                            // the frame. An empty list gives an empty array.
                            b.Data = c.RawData.ToArray();
                            break;
                        }
                }
                // Any FileSystemAccessCommand gives true, including modes the switch does not
                // list, such as the open and close modes.
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
