/*
 * Converts the buzzer on/off flag between a SetBuzzerCommand and a one-byte body field. Both
 * directions return false when the command or the body has an unexpected type.
 */
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using V16 = DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using V17 = DorteNex.L3_Transport.VialinkProtocol.V17.Frames;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;
internal class SetBuzzerRequest : V16.Frames.BaseRequest
{
    public SetBuzzerRequest()
    {
        Body = new SetBuzzerRequestBody();
    }

    public override bool FromCommand(AbstractCommand command)
    {
        if (command is SetBuzzerCommand setBuzzerCommand
            && Body is SetBuzzerRequestBody body)
        {
            // On is encoded as 1 and off as 0.
            body.SetBuzzerState = (byte)(setBuzzerCommand.IsBuzzerOn ? 1 : 0);
            return true;
        }

        return false;
    }
    
    public override bool ToCommand(out AbstractCommand command)
    {
        command = CommandFactory.CreateCommand(Command.SetBuzzer);
        if (Body is SetBuzzerRequestBody body
            && command is SetBuzzerCommand setBuzzerCommand)
        {
            // Only exactly 1 counts as on, so a received byte of 2 decodes as off.
            setBuzzerCommand.IsBuzzerOn = body.SetBuzzerState == 1;
            return true;
        }

        return false;
    }
}
