/*
 * Pairs a Bluetooth name query with its reply. The request carries no payload and always maps to a
 * GetBluetoothName command, and the reply copies the name between its body and that command in
 * both directions. The reply body reuses the layout of the set-name request body, so the name
 * field is shared with the set message.
 */
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using DorteNex.L3_Transport.VialinkProtocol.V16.Frames;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;

internal class GetBluetoothNameResponseBody : SetBluetoothNameRequestBody
{
   
}

internal class GetBluetoothNameRequest : EmptyRequest
{
    public override bool ToCommand(out AbstractCommand? command)
    {
        command = Commands.CommandFactory.CreateCommand(Command.GetBluetoothName);
        return true;
    }
}

internal class GetBluetoothNameResponse : BaseResponse
{
    public GetBluetoothNameResponse()
    {
        Body = new GetBluetoothNameResponseBody();
    }

    public override bool FromCommand(AbstractCommand command)
    {
        if (command is GetBluetoothNameCommand cmd)
        {
            if (Body is GetBluetoothNameResponseBody body)
            {
                body.BluetoothName.Value = cmd.BluetoothName;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns false when the factory gives another command type or Body has been replaced by a
    /// different body type; in that case the created command stays in the out parameter.
    /// </summary>
    public override bool ToCommand(out AbstractCommand? command)
    {
        command = Commands.CommandFactory.CreateCommand(Command.GetBluetoothName);
        if (command is GetBluetoothNameCommand cmd)
        {
            if (Body is GetBluetoothNameResponseBody body)
            {
                cmd.BluetoothName= body.BluetoothName.Value;
                return true;
            }
        } 
        return false;
    }
}
