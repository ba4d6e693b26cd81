/*
 * Converts the serial number and module type between a SetFactorySettingsCommand and the request
 * body. The serial goes through the body's FixedText, and the module type is cast between the
 * command's enum and the V17 frame enum. Both methods return false when the command or the body
 * has an unexpected type.
 */
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using V16 = DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using V17 = DorteNex.L3_Transport.VialinkProtocol.V17.Frames;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;
internal class SetFactorySettingsRequest : V16.Frames.BaseRequest
{
    public SetFactorySettingsRequest()
    {
        Body = new SetFactorySettingsRequestBody();
    }
    public override bool FromCommand(AbstractCommand command)
    {
        if (command is SetFactorySettingsCommand setFactorySettingsCommand
            && Body is SetFactorySettingsRequestBody body)
        {
            // The serial is written into the existing FixedText, which the body constructor
            // created with 10.
            body.SerialNumber.Value = setFactorySettingsCommand.Serial;
            // The enum cast keeps the underlying value, so both enums must number the module types
            // alike, and no check rejects undefined values.
            body.ModuleType = (V17.Frames.ModuleType)setFactorySettingsCommand.ModuleType;
            return true;
        }

        return false;
    }
    public override bool ToCommand(out AbstractCommand command)
    {
        command = CommandFactory.CreateCommand(Command.SetFactorySettings);
        if (Body is SetFactorySettingsRequestBody body
            && command is SetFactorySettingsCommand setFactorySettingsCommand)
        {
            setFactorySettingsCommand.Serial = body.SerialNumber.Value;
            setFactorySettingsCommand.ModuleType = (ModuleType)body.ModuleType;
            return true;
        }

        return false;
    }
}
