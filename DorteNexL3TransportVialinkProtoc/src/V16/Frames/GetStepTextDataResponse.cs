/*
 * Fills the reply to a step-text request from a GetStepTextDataCommand. It copies four text lines,
 * the deck layout and four labware orientations into the body made by the constructor.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.V16.Frames;

using L3_Transport.Command;
using L3_Transport.VialinkProtocol.Commands;

internal class GetStepTextDataResponse : BaseResponse
{
    public override bool FromCommand(AbstractCommand command)
    {
        if (command is GetStepTextDataCommand response)
        {
            // This relies on Body still being the GetStepTextDataBody set in the constructor.
            GetStepTextDataBody body = Body as GetStepTextDataBody;
            body.StringLine1.Value = response.Line1;
            body.StringLine2.Value = response.Line2;
            body.StringLine3.Value = response.Line3;
            body.StringLine4.Value = response.Line4;
            // Layout and orientations are assigned directly, with no conversion.
            body.DeckLayout = response.DeckLayout;
            body.OrientationLabwareA = response.OrientationLabwareA;
            body.OrientationLabwareB = response.OrientationLabwareB;
            body.OrientationLabwareC = response.OrientationLabwareC;
            body.OrientationLabwareD = response.OrientationLabwareD;
            return true;
        }

        return false;
    }
    public override bool ToCommand(out AbstractCommand command)
    {
        throw new NotImplementedException();
    }

    public GetStepTextDataResponse()
    {
        Body = new GetStepTextDataBody();
        Header = new ResponseHeader();
    }
}
