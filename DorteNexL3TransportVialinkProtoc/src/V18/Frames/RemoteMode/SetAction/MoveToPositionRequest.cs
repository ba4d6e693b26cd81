/*
 * Request frame for the move-to-position set action. The constructor installs the position body,
 * and ToCommand copies the body's three axis positions and spacing into a new
 * MoveToPositionCommand.
 */
using DorteNex.L3_Transport.VialinkProtocol.Commands.RemoteMode.Actions;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames.RemoteMode.SetAction
{
    /* Message ID 0x0090 (REQ)  MoveToPosition (Action) */
    internal class MoveToPositionRequest : SetActionRequest
    {
        #region [Constructors]
        public MoveToPositionRequest() : base()
        {
            Body = new MoveToPositionRequestBody();
        }
        #endregion
        public override bool ToCommand(out L3_Transport.Command.AbstractCommand command)
        {
            command = null;
            // If Body has been replaced by another type, the command stays null and the method
            // returns false. The action type comes from the body rather than being fixed here.
            if (Body is MoveToPositionRequestBody responseBody)
            {
                command = new MoveToPositionCommand()
                {
                    ActionType = responseBody.ActionType,
                    MoveXPosition = responseBody.XPosition,
                    MoveYPosition = responseBody.YPosition,
                    MoveZPosition = responseBody.ZPosition,
                    Spacing = responseBody.Spacing,
                };
                return true;
            }

            return false;
        }
    }
}
