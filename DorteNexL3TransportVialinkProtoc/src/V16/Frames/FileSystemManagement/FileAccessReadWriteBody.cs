/*
 * Body with a raw byte payload. Data stays null until it is assigned.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.V16.Frames.FileSystemManagement;

using Utils;

internal class FileAccessReadWriteBody : BinarySerializable
{
    public byte[] Data { get; set; }
}
