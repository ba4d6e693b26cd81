/*
 * Holds the body of a step text response: four fixed-length text lines of 32 each, then a deck
 * layout and one labware orientation for each of labware A to D.
 */
using DorteNex.Utils;

namespace DorteNex.L3_Transport.VialinkProtocol.V16.Frames
{
    internal class GetStepTextDataBody : BinarySerializable
    {
        public FixedText StringLine1 { get; set; }
        public FixedText StringLine2 { get; set; }
        public FixedText StringLine3 { get; set; }
        public FixedText StringLine4 { get; set; }
        /// <summary>
        /// DeckLayout and the four orientations are not set in the constructor, so they start at
        /// their type's default.
        /// </summary>
        public DeckLayout DeckLayout { get; set; }
        public LabwareOrientation OrientationLabwareA { get; set; }
        public LabwareOrientation OrientationLabwareB { get; set; }
        public LabwareOrientation OrientationLabwareC { get; set; }
        public LabwareOrientation OrientationLabwareD { get; set; }

        public GetStepTextDataBody()
        {
            this.StringLine1 = new FixedText(32);
            this.StringLine2 = new FixedText(32);
            this.StringLine3 = new FixedText(32);
            this.StringLine4 = new FixedText(32);
        }
    }
}
