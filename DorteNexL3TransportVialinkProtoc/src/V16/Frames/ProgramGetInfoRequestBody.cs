/*
 * Request body with the program name as a 32-wide fixed text, followed by the program type.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.V16.Frames;

using Utils;

internal class ProgramGetInfoRequestBody : BinarySerializable
{
    public FixedText Name { get; set; }

    public ProgramType Type { get; set; }

    public ProgramGetInfoRequestBody()
    {
        Name = new FixedText(32);
    }
}
