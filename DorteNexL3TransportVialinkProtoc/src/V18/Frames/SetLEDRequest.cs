/*
 * Converts the white and RGB LED settings between a SetLEDCommand and the request body, casting
 * between the command's LED enums and the frame's LED enums. FromCommand returns false on a type
 * mismatch. The constructor, placed last, installs the body that both conversion methods cast Body
 * to.
 */
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using V16 = DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using V17 = DorteNex.L3_Transport.VialinkProtocol.V17.Frames;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;
internal class SetLEDRequest : V16.Frames.BaseRequest
{
    public override bool FromCommand(AbstractCommand command)
    {
        if (Body is SetLEDRequestBody body && command is SetLEDCommand setLEDCommand)
        {
            // Both casts keep the underlying numeric value, so each pair of enums must number its
            // members the same way.
            body.WhiteLeds = (WhiteLeds)setLEDCommand.WhiteLeds;
            body.RGBLeds = (RGBLeds)setLEDCommand.RGBLeds;
            return true;
        }
        return false;
    }
    public override bool ToCommand(out AbstractCommand command)
    {
        command = CommandFactory.CreateCommand(Command.SetLED);
        if (Body is SetLEDRequestBody body && command is SetLEDCommand setLEDCommand)
        {
            // The fully qualified names select the command's enums rather than the frame's enums
            // of the same names.
            setLEDCommand.WhiteLeds = (DorteNex.L3_Transport.VialinkProtocol.WhiteLeds)body.WhiteLeds;
            setLEDCommand.RGBLeds = (DorteNex.L3_Transport.VialinkProtocol.RGBLeds)body.RGBLeds;
            return true;
        }
        return true;
    }
    public SetLEDRequest() : base()
    {
        Body = new SetLEDRequestBody();
    }
}
