/*
 * Fills the program-info reply from a GetProgramInfoCommand. It copies the pipette model, the main
 * and sub tip types and counts, and the tip box orientation.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.V16.Frames;

using L3_Transport.Command;
using L3_Transport.VialinkProtocol.Commands;

internal class ProgramGetInfoResponse : BaseResponse
{
    public ProgramGetInfoResponse() 
    {
        Body = new ProgramGetInfoResponseBody();
    }
    public override bool FromCommand(AbstractCommand command)
    {
        if (command is GetProgramInfoCommand responseCommand)
        {
            ProgramGetInfoResponseBody thisBody = Body as ProgramGetInfoResponseBody;
            thisBody.PipetteModelId = responseCommand.PipetteModel;
            thisBody.MainTipId = responseCommand.MainTip.TipType;
            // Tip totals are narrowed to ushort to fit the body fields.
            thisBody.TotalNumberOfMainTip = (ushort)responseCommand.MainTip.TotalNumber;
            thisBody.SubTipId = responseCommand.SubTip.TipType;
            thisBody.TotalNumberOfSubTip = (ushort)responseCommand.SubTip.TotalNumber;
            // FileVersion is not set here and keeps its default of 0.
            thisBody.TipBoxOrientation = responseCommand.TipBoxOrientation;
            return true;
        }
        return false;
    }

    public override bool ToCommand(out AbstractCommand command)
    {
        throw new NotImplementedException();
    }
}
