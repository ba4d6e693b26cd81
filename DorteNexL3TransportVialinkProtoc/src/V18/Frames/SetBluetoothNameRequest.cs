/*
 * Moves the Bluetooth name between a SetBluetoothNameCommand and the request body's fixed-length
 * text field. FromCommand writes the name into the existing FixedText. ToCommand creates a command
 * through CommandFactory and reads the text back. Both methods return false on a type mismatch.
 */
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using V16 = DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using V17 = DorteNex.L3_Transport.VialinkProtocol.V17.Frames;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;
internal class SetBluetoothNameRequest : V16.Frames.BaseRequest
{
    public SetBluetoothNameRequest()
    {
        Body = new SetBluetoothNameRequestBody();
    }

    public override bool FromCommand(AbstractCommand command)
    {
        if (command is SetBluetoothNameCommand setBluetoothNameCommand
            && Body is SetBluetoothNameRequestBody body)
        {
            // Only Value is set, because the body's FixedText cannot be replaced from outside, so
            // the length the body constructor gave it is kept.
            body.BluetoothName.Value = setBluetoothNameCommand.BluetoothName;
            return true;
        }

        return false;
    }

    public override bool ToCommand(out AbstractCommand command)
    {
        command = CommandFactory.CreateCommand(Command.SetBluetoothName);
        if (Body is SetBluetoothNameRequestBody body
            && command is SetBluetoothNameCommand setBluetoothNameCommand)
        {
            setBluetoothNameCommand.BluetoothName = body.BluetoothName.Value;
            return true;
        }

        return false;
    }
}
