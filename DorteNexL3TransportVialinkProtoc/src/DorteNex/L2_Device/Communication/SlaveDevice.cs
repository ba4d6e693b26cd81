/*
 * Acts as the answering end of the link: received bytes are parsed into request commands, and each
 * one goes to listeners and is then answered with a response built from it.
 */
using DorteNex.L3_Transport;
using DorteNex.L3_Transport.Command;

namespace DorteNex.L2_Device.Communication;

public class SlaveDevice : VialinkDeviceBase
{
    public SlaveDevice(string portName, Protocols protocol) : base(portName, protocol)
    {
    }

    /// <summary>
    /// Writes nothing and returns false when the protocol cannot assemble a response.
    /// </summary>
    public bool Send(AbstractCommand command)
    {
        if ((Protocol as IProtocol<byte[], AbstractCommand>).AssembleResponse(command, out var bytes))
        {
            Driver.Write(bytes);
            return true;
        }
        else
        {
            return false;
        }
    }

    protected override void Driver_DataReceivedEvent(byte[] data)
    {
        if ((Protocol as IProtocol<byte[], AbstractCommand>).ParseRequest(data, out var commands))
        {
            foreach (var command in commands)
            {
                NotifyCommandReceivedEvent(this, command);
                // Listeners are notified before the reply goes out, and a false result from Send
                // is ignored here.
                Send(command);
            }
        }
    }
}
