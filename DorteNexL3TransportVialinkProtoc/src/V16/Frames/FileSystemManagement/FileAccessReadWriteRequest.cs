/*
 * Turns a decoded file read or write request frame into a FileSystemAccessCommand. The header's
 * message type picks both the command value and the Mode. For writes, the body's data bytes are
 * carried over into RawData.
 */
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using System;
using System.Linq;

namespace DorteNex.L3_Transport.VialinkProtocol.V16.Frames.FileSystemManagement
{
    internal class FileAccessReadWriteRequest : BaseRequest
    {
        public FileAccessReadWriteRequest() : base()
        {
            // Header and body are created up front so the frame decoder has objects to fill.
            Header = new RequestHeader();
            Body = new FileAccessReadWriteBody();
        }

        public override bool FromCommand(AbstractCommand command)
        {
            throw new NotImplementedException();
        }

        public override bool ToCommand(out AbstractCommand command)
        {
            switch ((MessageTypes)Header.MsgType)
            {
                case MessageTypes.FileAccessRead:
                    {
                        command = CommandFactory.CreateCommand(Command.FileAccessRead, this);
                        (command as FileSystemAccessCommand)!.Mode = FileAccessMode.Read;
                        break;
                    }
                case MessageTypes.FileAccessWrite:
                    {
                        command = CommandFactory.CreateCommand(Command.FileAccessWrite, this);
                        (command as FileSystemAccessCommand)!.Mode = FileAccessMode.Write;
                        (command as FileSystemAccessCommand)!.RawData = ((FileAccessReadWriteBody)Body).Data.ToList();
                        break;
                    }
                default: throw new NotImplementedException();
            }

            return command != null;
        }
    }
}
