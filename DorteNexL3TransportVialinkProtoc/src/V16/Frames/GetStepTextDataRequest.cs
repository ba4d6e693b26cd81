/*
 * Turns a request for the current step's text data into a GetStepTextData command. The frame has a
 * header only and is passed to the factory as is.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.V16.Frames;

using L3_Transport.Command;
using L3_Transport.VialinkProtocol.Commands;

internal class GetStepTextDataRequest : BaseRequest
{
    public override bool FromCommand(AbstractCommand command)
    {
        throw new NotImplementedException();
    }

    public override bool ToCommand(out AbstractCommand command)
    {
        command = CommandFactory.CreateCommand(Command.GetStepTextData, this);
        return command != null;
    }

    public GetStepTextDataRequest()
    {
        Header = new RequestHeader();
    }
}
