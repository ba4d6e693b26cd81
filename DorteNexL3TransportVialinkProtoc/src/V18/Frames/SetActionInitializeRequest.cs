/*
 * Maps the two booleans of a SetActionInitializeCommand onto a flags-style InitializationType in
 * the request body, and maps them back. FromCommand builds the flags with bitwise OR. ToCommand
 * creates a fresh command through CommandFactory and sets each boolean by testing its own flag.
 * Both return false when the command or the body has an unexpected type.
 */
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using V16 = DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using V17 = DorteNex.L3_Transport.VialinkProtocol.V17.Frames;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;
internal class SetActionInitializeRequest : V16.Frames.BaseRequest
{
    public SetActionInitializeRequest()
    {
        Body = new SetActionInitializeRequestBody();
    }

    public override bool FromCommand(AbstractCommand command)
    {
        if (command is SetActionInitializeCommand setActionInitializeCommand
            && Body is SetActionInitializeRequestBody body)
        {
            // Resetting Type to None first discards flags left over from an earlier call, so only
            // the current command's booleans end up set.
            body.Type = InitializationType.None;
            // For example, magnets true and temperature control false leave Type equal to
            // InitializeMangets alone, while both true combine the two flags.
            body.Type |= setActionInitializeCommand.InitializeMagnets ? InitializationType.InitializeMangets : InitializationType.None;
            body.Type |= setActionInitializeCommand.InitializeTempControl ? InitializationType.InitializeTempControl : InitializationType.None;
            return true;
        }

        return false;
    }

    public override bool ToCommand(out AbstractCommand command)
    {
        command = CommandFactory.CreateCommand(Command.SetActionInitialize);
        if (Body is SetActionInitializeRequestBody body
            && command is SetActionInitializeCommand setActionInitializeCommand)
        {
            // Each boolean comes from its own bit test, so any other bits in a received Type are
            // not carried into the command.
            setActionInitializeCommand.InitializeMagnets = body.Type.HasFlag(InitializationType.InitializeMangets);
            setActionInitializeCommand.InitializeTempControl = body.Type.HasFlag(InitializationType.InitializeTempControl);
            return true;
        }

        return false;
    }
}
