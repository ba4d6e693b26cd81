/*
 * Builds the module status reply frame from the property results of a GetStatusModuleCommand. Each
 * result becomes a property frame with a header of length, identifier, state and data type,
 * followed by raw data only when the state is Success. The body keeps the number of frames in
 * Length. The property frame also parses itself from bytes, advancing a shared index so that
 * frames can be read back to back.
 */
using System.Collections.Generic;
using System.Linq;
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using DorteNex.Utils;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;

internal class GetStatusModulePropertyFrame: BinarySerializable
{
    public byte Length { get; set; }
    public PropertiesIdentificator Property { get; set; }
    public PropertyState PropertyState { get; set; }
    public DataType DataType { get; set; }
    public byte[] Data { get; set; }

    /// <summary>
    /// Parses a single frame starting at index 0; the advanced index is discarded.
    /// </summary>
    public override bool FromBytes(byte[] data)
    {
        int currentIndex = 0;
        return FromBytes(data, ref currentIndex);
    }
    /// <summary>
    /// Length counts the four header bytes after itself plus the data, so a frame spans Length + 1
    /// bytes. For example, Length 8 means 4 data bytes after the five-byte header and an advance of
    /// 9. Frames that are not Success, or that have zero Length, occupy only the five header bytes.
    /// </summary>
    public override bool FromBytes(byte[] data, ref int currentIndex)
    {
        if (base.FromBytes(data.Skip(currentIndex).ToArray(), 5))
        {
            if (PropertyState == V18.Frames.PropertyState.Success && Length > 0)
            {
                var dataLength = Length - 4;
                Data = data.Skip(currentIndex+ 5).Take(dataLength).ToArray();
                currentIndex += Length + 1;
            }
            else
            {
                currentIndex += 5;
            }

            return true;
        }

        return false;
    }
}
internal class GetStatusModuleResponseBody: BinarySerializable
{
    [Count]
    public ushort Length { get; set; }
    public List<GetStatusModulePropertyFrame> Objects { get; set; }
    public GetStatusModuleResponseBody()
    {
        Objects = new List<GetStatusModulePropertyFrame>();
    }
}
internal class GetStatusModuleResponse: BaseResponse
{
    public GetStatusModuleResponse()
    {
        Body = new GetStatusModuleResponseBody();
    }

    public override bool ToCommand(out AbstractCommand command)
    {
        throw new NotImplementedException();
    }
    public override bool FromCommand(AbstractCommand command)
    {
        var body = Body as GetStatusModuleResponseBody;
        if (body != null)
        {
            var commandSpecific = command as GetStatusModuleCommand;
            if (commandSpecific != null)
            {
                // Frames are appended to whatever Objects already holds. An Unknown identifier
                // yields a header-only frame with zero Length. Other identifiers get Length = Size
                // + 4, matching what FromBytes expects, so a 2-byte value gives Length 6.
                commandSpecific.Response.ForEach(p =>
                {
                    GetStatusModulePropertyFrame frame;
                    if (p.Identifier == PropertyIdentifier.Unknown)
                    {
                        frame = new GetStatusModulePropertyFrame()
                        {
                            PropertyState = DorteNex.L3_Transport.VialinkProtocol.V18.Frames.PropertyState.Unknown_Object
                        };
                    }
                    else
                    {
                        frame = new GetStatusModulePropertyFrame()
                        {
                            Property = (PropertiesIdentificator) ((ushort) p.Identifier),
                            PropertyState = DorteNex.L3_Transport.VialinkProtocol.V18.Frames.PropertyState.Success,
                            DataType = (DataType) ((byte) p.DataType),
                            Data = p.RawValue,
                            Length = (byte) (p.Size + 4),
                        };
                    }
                    body.Objects.Add(frame);

                });
                body.Length = (ushort)body.Objects.Count;
                return true;
            }
        }

        return false;
    }
}
