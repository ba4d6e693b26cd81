/*
 * Reads a module status request frame, whose body lists property identifiers, into a
 * GetStatusModuleCommand. The Length field carries the Count attribute and sits before the
 * identifier list.
 */
using System.Collections.Generic;
using System.Linq;
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using DorteNex.Utils;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;

internal class GetStatusModuleRequestBody: BinarySerializable
{
    [Count]
    public ushort Length { get; set; }
    public List<PropertiesIdentificator> RequestedObjectIds { get; set; }
    public GetStatusModuleRequestBody()
    {
        RequestedObjectIds = new List<PropertiesIdentificator>();
    }
}

internal class GetStatusModuleRequest: BaseRequest
{
    /// <summary>
    /// Each frame identifier is cast to PropertyIdentifier by numeric value, in list order, and an
    /// empty list gives an empty request. On a false return the command still holds the factory's
    /// unfilled result.
    /// </summary>
    public override bool ToCommand(out AbstractCommand command)
    {
        command = CommandFactory.CreateCommand(DorteNex.L3_Transport.VialinkProtocol.Command.GetStatusModule);
        var body = Body as GetStatusModuleRequestBody;
        if (body != null)
        {
            var commandSpecific = command as GetStatusModuleCommand;
            if (commandSpecific != null)
            {
                commandSpecific.PropertiesRequested = body.RequestedObjectIds.Select(s => (PropertyIdentifier) s).ToList();
                return true;
            }
        }

        return false;    }
    public override bool FromCommand(AbstractCommand command)
        {
            throw new NotImplementedException();
        }


    /// <summary>
    /// Installs the body so that ToCommand finds a GetStatusModuleRequestBody.
    /// </summary>
    public GetStatusModuleRequest()
    {
        Body = new GetStatusModuleRequestBody();
    }
}
