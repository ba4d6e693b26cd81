/*
 * Defines the set-action request body, which is an action byte followed by an eject-position byte
 * that appears only when the action is EjectTips. FromBytes and ToBytes both apply this rule, so
 * the two stay symmetric.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.V16.Frames;

using Utils;


internal class SetActionRequestBody : BinarySerializable
{
    /// <summary>
    /// None through MoveToPosition take the values 0 to 5. The later actions jump to 0x0A to 0x0C.
    /// </summary>
    public enum ActionType : byte
    {
        None,
        InitPipette,
        InitAssistPlus,
        EjectTips,
        Purge,
        MoveToPosition,
        StartProgram = 0x0A,
        ExitApiMode = 0x0B,
        ErrorRecovery = 0x0C,
    }

    public enum EjectPosition : int
    {
        Ledge,
        Center
    }

    public EjectPosition TipEjectPosition { get; set; }
    public ActionType Type { get; set; }

    /// <summary>
    /// Parses from the start of the array.
    /// </summary>
    public override bool FromBytes(byte[] data)
    {
        int i = 0;
        return FromBytes(data, ref i);
    }

    public override bool FromBytes(byte[] data, ref int currentIndex)
    {
        Type = (ActionType)data[currentIndex++];
        // Only EjectTips carries the extra byte. EjectTips with Center reads and writes 03 01,
        // while Purge is just 04.
        if (Type == ActionType.EjectTips)
        {
            TipEjectPosition = (EjectPosition)data[currentIndex++];
        }
        return true;
    }

    public override byte[] ToBytes()
    {
        var bytes = new List<byte>();
        bytes.Add((byte)Type);
        if (Type == ActionType.EjectTips)
        {
            bytes.Add((byte)TipEjectPosition);
        }

        return [.. bytes];
    }
}

/// <summary>
/// Same layout and behaviour as its base, with no changes.
/// </summary>
internal class SetEjectTipsRequestBody : SetActionRequestBody
{
}
