/*
 * Defines the request and response frame bases: each pairs a header, created in its constructor,
 * with a body that subclasses assign. A request can also hold the response built for it.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.V16.Frames;

using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.Frames;
using DorteNex.Utils;

[Obsolete("Use non-generic type FrameBase")]
public abstract class FrameBase<TCommand> : BinarySerializable where TCommand : AbstractCommand
{
    public abstract void FromCommand(TCommand command);

    public abstract bool ToCommand(out AbstractCommand? command);
}

public abstract class BaseResponse : FrameBase
{
    public ResponseHeader Header { get; set; }

    public BinarySerializable Body { get; set; }

    protected BaseResponse() : base()
    {
        this.Header = new ResponseHeader();
    }
}

public abstract class BaseRequest : FrameBase
{
    public RequestHeader Header { get; set; }

    public BinarySerializable Body { get; set; }

    /// <summary>
    /// Null until the protocol assembles a response for this request and links it here.
    /// </summary>
    public BaseResponse? Response { get; set; }

    protected BaseRequest() : base()
    {
        this.Header = new RequestHeader();
    }
}
