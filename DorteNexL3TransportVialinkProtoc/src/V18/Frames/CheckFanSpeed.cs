/*
 * Frames for the fan-speed check, copying values in both directions between these frames and
 * CheckFanSpeedCommand. The request body holds one byte with the expected speed, and the response
 * body holds a FanSpeed value. FromCommand fills a body from a command. ToCommand builds a fresh
 * command through CommandFactory and fills it from the body. Both return false when the command or
 * the body is not of the expected type.
 */
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using DorteNex.Utils;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames
{
    /// <summary>
    /// Payload sent with the request, a single byte.
    /// </summary>
    class CheckFanSpeedRequestBody : BinarySerializable
    {
        public byte ExpectedFanSpeed { get; set; }
    }

    /// <summary>
    /// Payload returned in the response.
    /// </summary>
    class CheckFanSpeedResponseBody : BinarySerializable
    {
        public FanSpeed FanSpeed { get; set; }
    }

    internal class CheckFanSpeedRequest : BaseRequest
    {
        public CheckFanSpeedRequest() : base()
        {
            Body = new CheckFanSpeedRequestBody();
        }
        /// <summary>
        /// Succeeds only if the command is a CheckFanSpeedCommand and the constructor-set body is
        /// still in place.
        /// </summary>
        public override bool FromCommand(AbstractCommand command)
        {
            if (command is CheckFanSpeedCommand c && Body is CheckFanSpeedRequestBody b)
            {
                // Cast to byte so the value fits the one-byte body field.
                b.ExpectedFanSpeed = (byte)c.ExpectedFanSpeed;
                return true;
            }
            return false;
        }

        public override bool ToCommand(out AbstractCommand command)
        {
            // The command is created before the body check, so the out parameter holds an unfilled
            // command even when false is returned.
            command = CommandFactory.CreateCommand(Command.CheckFanSpeed);
            if (Body is CheckFanSpeedRequestBody b)
            {
                if (command is CheckFanSpeedCommand c)
                {
                    c.ExpectedFanSpeed = b.ExpectedFanSpeed;
                    return true;
                }
            }
            return false;
        }
    }

    internal class CheckFanSpeedResponse : BaseResponse
    {
        public CheckFanSpeedResponse() : base()
        {
            Body = new CheckFanSpeedResponseBody();
        }

        public override bool FromCommand(AbstractCommand command)
        {
            if (command is CheckFanSpeedCommand c && Body is CheckFanSpeedResponseBody b)
            {
                // The command's speed and the body's FanSpeed are separate types, so the value is
                // converted through its byte value.
                b.FanSpeed = (FanSpeed)(byte)c.FanSpeed;
                return true;
            }
            return false;
        }

        public override bool ToCommand(out AbstractCommand command)
        {
            command = CommandFactory.CreateCommand(Command.CheckFanSpeed);
            if (Body is CheckFanSpeedResponseBody b)
            {
                if (command is CheckFanSpeedCommand c)
                {
                    // The fully qualified name selects the command-side FanSpeed type, reversing
                    // the conversion done in FromCommand.
                    c.FanSpeed = (L3_Transport.VialinkProtocol.FanSpeed)b.FanSpeed;
                    return true;
                }
            }
            return false;
        }


    }
}
