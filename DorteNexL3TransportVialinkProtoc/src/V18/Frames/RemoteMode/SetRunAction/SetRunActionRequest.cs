/*
 * Request frame for set-run-action messages. ToCommand reads the action-type byte from the body
 * and builds the matching command. For abort and LLD recovery it reparses the body's raw bytes
 * with a more specific body class, because the base body exposes only the type. Pause, Continue
 * and Retry each get a newly created command of their own class.
 */
using DorteNex.L3_Transport.VialinkProtocol;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using DorteNex.L3_Transport.VialinkProtocol.Commands.RemoteMode.RunActions;
using DorteNex.L3_Transport.VialinkProtocol.V16.Frames;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames.RemoteMode.SetRunAction
{
    /* Message ID 0x0040 (REQ)  Set Run Action */
    internal class SetRunActionRequest : BaseRequest
    {
        #region  [Constructors]

        public SetRunActionRequest()
        {
            Body = new SetRunActionRequestBody();
        }
        #endregion

        public override bool FromCommand(L3_Transport.Command.AbstractCommand command)
        {
            throw new NotImplementedException();
        }

        public override bool ToCommand(out L3_Transport.Command.AbstractCommand command)
        {
            // The factory's command acts as a gate: anything that is not a SetRunActionCommand
            // makes the method return false. For Pause, Continue and Retry it is then discarded
            // and replaced.
            command = CommandFactory.CreateCommand(Command.SetRunAction, this);

            if (Body is SetRunActionRequestBody body)
            {
                if (command is not SetRunActionCommand castedCommand)
                    return false;

                // A type of None, or any byte outside the enum, matches no case. The factory's
                // command is then returned unchanged, with true.
                switch (body.Type)
                {
                    case SetRunActionRequestBody.RunActionType.Pause:
                        {
                            castedCommand = new PauseCommand();
                            // The run-action type is copied by numeric value from the body's enum
                            // into the command's RunActionType.
                            castedCommand.RunActionType
                                = (RunActionType)body.Type;
                            command = castedCommand;
                            break;
                        }
                    case SetRunActionRequestBody.RunActionType.Continue:
                        {
                            castedCommand = new ContinueCommand();
                            castedCommand.RunActionType
                                = (RunActionType)body.Type;
                            command = castedCommand;
                            break;
                        }
                    case SetRunActionRequestBody.RunActionType.Retry:
                        {
                            castedCommand = new StateRetryCommand();
                            castedCommand.RunActionType
                                = (RunActionType)body.Type;
                            command = castedCommand;
                            break;
                        }
                    case SetRunActionRequestBody.RunActionType.Abort:
                        // The abort fields are not in the base body, so the same raw bytes are
                        // parsed again as AbortRequestBody. If the factory does not return an
                        // AbortCommand, that command is still returned without the abort fields.
                        var abortBody = new AbortRequestBody();
                        abortBody.FromBytes(Body.RawData);

                        command = CommandFactory.CreateCommand(Command.Abort, this);
                        if (command is AbortCommand abortCommand)
                        {
                            abortCommand.RunActionType = RunActionType.Abort;
                            abortCommand.GotoHome = (GotoHomePosition)abortBody.GotoHomePosition;
                            abortCommand.TipEject = (TipEjection)abortBody.TipEjection;
                        }
                        break;
                    case SetRunActionRequestBody.RunActionType.LldRecovery:
                        // Same reparse approach as abort, but here the command is constructed
                        // directly, so the type check below always succeeds.
                        var lldRecoveryHeader = new LldRecoveryRequestBody();
                        lldRecoveryHeader.FromBytes(Body.RawData);

                        command = new LldErrorHandlingCommand();

                        if (command is LldErrorHandlingCommand lldRecoveryCommand)
                        {
                            lldRecoveryCommand.RunActionType = RunActionType.LldRecovery;
                            lldRecoveryCommand.RecoveryOption = (LldRecovery)lldRecoveryHeader.RecoveryOption;
                        }
                        break;
                }
                // Once the body type matches and the gate passes, the result is true whichever
                // case ran.
                return true;
            }

            return false;
        }
    }

}
