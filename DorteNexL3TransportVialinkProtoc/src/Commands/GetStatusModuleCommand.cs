/*
 * Status query that pairs the identifiers to request with the list of returned Property values.
 * The constructor creates both lists empty, so callers can add items at once.
 */
using System.Collections.Generic;

namespace DorteNex.L3_Transport.VialinkProtocol.Commands
{
    public class GetStatusModuleCommand : L3_Transport.Command.AbstractCommand
    {
        public List<PropertyIdentifier> PropertiesRequested { get; set; }

        public List<Property> Response { get; set; }

        public GetStatusModuleCommand()
        {
            PropertiesRequested = new List<PropertyIdentifier>();
            Response = new List<Property>();
        }
    }
}
