/*
 * Converts the service-mode switch and its code between a SetServiceModeCommand and the request
 * body. The boolean maps to a ServiceModeState, and the code is copied unchanged. Both methods
 * return false on a type mismatch. The constructor, at the end, sets the body that the methods
 * depend on.
 */
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using V16 = DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using V17 = DorteNex.L3_Transport.VialinkProtocol.V17.Frames;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;
internal class SetServiceModeRequest : V16.Frames.BaseRequest
{
    public override bool FromCommand(AbstractCommand command)
    {
        if (Body is SetServiceModeRequestBody body && command is SetServiceModeCommand setServiceModeCommand)
        {
            // True becomes Activated and false becomes Deactivated.
            body.Activate = setServiceModeCommand.Activate? ServiceModeState.Activated : ServiceModeState.Deactivated;
            body.ServiceModeCode = setServiceModeCommand.ServiceModeCode;
            return true;
        }
        return false;
    }
    public override bool ToCommand(out AbstractCommand command)
    {
        command = CommandFactory.CreateCommand(Command.SetServiceMode);
        if (Body is SetServiceModeRequestBody body && command is SetServiceModeCommand setServiceModeCommand)
        {
            // Only Activated reads as true, so any other state value decodes as deactivated.
            setServiceModeCommand.Activate = body.Activate == ServiceModeState.Activated;
            setServiceModeCommand.ServiceModeCode = body.ServiceModeCode;
            return true;
        }
        return false;
    }
    public SetServiceModeRequest() : base()
    {
        Body = new SetServiceModeRequestBody();
    }
}
