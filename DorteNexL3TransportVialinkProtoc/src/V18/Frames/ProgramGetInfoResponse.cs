/*
 * Converts the program info reply frame to and from a GetProgramInfoCommand. The body carries the
 * program file version and revision, the pipette model, the main and sub tip types with their
 * totals, and the tip box orientation. FromCommand splits the command's Version into two 16-bit
 * words, and ToCommand joins them back into a two-part Version.
 */
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using DorteNex.Utils;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;

internal class ProgramGetInfoResponseBody: BinarySerializable
{
    public ushort FileVersion { get; set; }
    public ushort FileRevision { get; set; }
    public  PipetteModelNumber PipetteModelId { get; set; }
    public TipType MainTipId { get; set; }
    public ushort TotalNumberOfMainTip { get; set; }
    public TipType SubTipId { get; set; }
    public ushort TotalNumberOfSubTip { get; set; }
    public TipBoxOrientation TipBoxOrientation { get; set; }
    public ProgramGetInfoResponseBody()
    {
    }
}

internal class ProgramGetInfoResponse: BaseResponse
{
    public ProgramGetInfoResponse()
    {
        Body = new ProgramGetInfoResponseBody();
    }

    public override bool FromCommand(AbstractCommand command)
    {
        var commandSpecific = command as GetProgramInfoCommand;
        if (commandSpecific != null)
        {
            var body = Body as ProgramGetInfoResponseBody;
            // Major and minor are narrowed to ushort, so 3.7 gives FileVersion 3 and FileRevision
            // 7; the tip totals are narrowed to ushort the same way.
            body.FileVersion = (ushort) commandSpecific.FileVersion.Major;
            body.FileRevision = (ushort) commandSpecific.FileVersion.Minor;
            body.PipetteModelId = commandSpecific.PipetteModel;
            body.MainTipId = commandSpecific.MainTip.TipType;
            body.TotalNumberOfMainTip = (ushort) commandSpecific.MainTip.TotalNumber;
            body.SubTipId = commandSpecific.SubTip.TipType;
            body.TotalNumberOfSubTip = (ushort) commandSpecific.SubTip.TotalNumber;
            body.TipBoxOrientation = commandSpecific.TipBoxOrientation;

            return true;
        }
        return false;    }
    /// <summary>
    /// The reverse of FromCommand; the program name is not part of the reply.
    /// </summary>
    public override bool ToCommand(out AbstractCommand command)
        {
            // The factory receives this frame. The method returns false when the result is not a
            // GetProgramInfoCommand or Body is of another type, yet the command stays assigned.
            command = CommandFactory.CreateCommand(DorteNex.L3_Transport.VialinkProtocol.Command.GetProgramInfo, this);
            if (command is GetProgramInfoCommand commandSpecific && Body is ProgramGetInfoResponseBody body)
            {
                commandSpecific.FileVersion = new Version(body.FileVersion, body.FileRevision);
                commandSpecific.PipetteModel = body.PipetteModelId;
                // Tip types and totals are written into the tip entries that the new command
                // already holds, rather than replacing those entries.
                commandSpecific.MainTip.TipType = body.MainTipId;
                commandSpecific.MainTip.TotalNumber = body.TotalNumberOfMainTip;
                commandSpecific.SubTip.TipType = body.SubTipId;
                commandSpecific.SubTip.TotalNumber = body.TotalNumberOfSubTip;
                commandSpecific.TipBoxOrientation = body.TipBoxOrientation;
                return true;
            }
            return false;
        }

}
