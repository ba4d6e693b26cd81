namespace DorteNex.L3_Transport.VialinkProtocol.V16.Frames;

using Utils;

/// <summary>
/// Reply body with a file version, pipette model, main and sub tip types with their ushort counts,
/// and the tip box orientation.
/// </summary>
internal class ProgramGetInfoResponseBody(): BinarySerializable
{
    public ushort FileVersion { get; set; }

    public  PipetteModelNumber PipetteModelId { get; set; }

     public  TipType MainTipId { get; set; }

    public  ushort TotalNumberOfMainTip { get; set; }


     public  TipType SubTipId { get; set; }


    public  ushort TotalNumberOfSubTip { get; set; }

    public  TipBoxOrientation TipBoxOrientation { get; set; }
}
