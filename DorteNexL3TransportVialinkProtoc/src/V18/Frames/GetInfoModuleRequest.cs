/*
 * Maps a module info request frame, which carries no body fields, to and from a
 * GetInfoModuleCommand.
 */
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using DorteNex.Utils;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;

internal class GetInfoModuleRequest: BaseRequest
{
    public override bool FromCommand(AbstractCommand command)
    {
        if (command is GetInfoModuleCommand)
        {
            return true;
        }

        return false;    }

    /// <summary>
    /// Always reports success, even though the factory result is not checked for type or null.
    /// </summary>
    public override bool ToCommand(out AbstractCommand command)
    {
        command = CommandFactory.CreateCommand(DorteNex.L3_Transport.VialinkProtocol.Command.GetInfoModule);
        return true;
    }
}
