/*
 * Converts between a SaveParameterPersistentlyCommand and a request frame whose body holds one
 * persistent category. FromCommand copies the command's category into the body. ToCommand asks
 * CommandFactory for a new command and copies the body's category back into it. Both methods
 * return false when the command or the body is not of the expected type.
 */
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using V16 = DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using V17 = DorteNex.L3_Transport.VialinkProtocol.V17.Frames;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;
internal class SaveParameterPersistentlyRequest : V16.Frames.BaseRequest
{
    public SaveParameterPersistentlyRequest()
    {
        Body = new SaveParameterPersistentlyRequestBody();
    }

    public override bool FromCommand(AbstractCommand command)
    {
        if (command is SaveParameterPersistentlyCommand saveParameterPersistentlyCommand
            && Body is SaveParameterPersistentlyRequestBody body)
        {
            // The cast converts by underlying numeric value, not by name, and nothing checks the
            // range, so an undefined category value passes through unchanged.
            body.PersistentCategory = (PersistentCategory)saveParameterPersistentlyCommand.SaveCategory;
            return true;
        }

        return false;
    }

    public override bool ToCommand(out AbstractCommand command)
    {
        // The out parameter is assigned before the type checks, so on a false return the caller
        // still holds whatever the factory produced.
        command = CommandFactory.CreateCommand(Command.SaveParameterPersistently);
        if (Body is SaveParameterPersistentlyRequestBody body
            && command is SaveParameterPersistentlyCommand saveParameterPersistentlyCommand)
        {
            saveParameterPersistentlyCommand.SaveCategory = (L3_Transport.VialinkProtocol.PersistentCategory)body.PersistentCategory;
            return true;
        }

        return false;
    }
}
