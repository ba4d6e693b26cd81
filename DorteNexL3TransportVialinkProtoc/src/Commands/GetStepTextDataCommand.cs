/*
 * Command holding four text lines plus a deck layout and an orientation for each of labware
 * positions A to D.
 */
using DorteNex.Utils;

namespace DorteNex.L3_Transport.VialinkProtocol.Commands
{
    public class GetStepTextDataCommand : L3_Transport.Command.AbstractCommand
    {
        public string Line1 { get; set; }

        public string Line2 { get; set; }

        public string Line3 { get; set; }

        public string Line4 { get; set; }
        
        public DeckLayout DeckLayout { get; set; }

        public LabwareOrientation OrientationLabwareA { get; set; }

        public LabwareOrientation OrientationLabwareB { get; set; }

        public LabwareOrientation OrientationLabwareC { get; set; }

        public LabwareOrientation OrientationLabwareD { get; set; }


        /// <summary>
        /// Only the four text lines start as empty strings. DeckLayout and the four orientations
        /// keep the enum default of zero until they are assigned.
        /// </summary>
        public GetStepTextDataCommand()
        {
            Line1 = string.Empty;
            Line2 = string.Empty;
            Line3 = string.Empty;
            Line4 = string.Empty;

        }
    }
}
