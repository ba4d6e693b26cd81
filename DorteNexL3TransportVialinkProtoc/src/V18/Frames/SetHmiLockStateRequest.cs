/*
 * Converts the HMI lock flag between a SetHmiLockStateCommand and an HmiLockState value in the
 * request body. FromCommand maps true to locked and false to unlocked. ToCommand creates the
 * command through CommandFactory and tests for the locked state. Both methods return false on a
 * type mismatch.
 */
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol.Commands;
using V16 = DorteNex.L3_Transport.VialinkProtocol.V16.Frames;
using V17 = DorteNex.L3_Transport.VialinkProtocol.V17.Frames;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames;
internal class SetHmiLockStateRequest : V16.Frames.BaseRequest
{
    public SetHmiLockStateRequest()
    {
        Body = new SetHmiLockStateRequestBody();
    }

    public override bool FromCommand(AbstractCommand command)
    {
        if (command is SetHmiLockStateCommand hmiLockStateCommand
            && Body is SetHmiLockStateRequestBody body)
        {
            body.LockState = hmiLockStateCommand.IsLocked? HmiLockState.HmiLocked : HmiLockState.HmiUnlocked;
            return true;
        }

        return false;
    }

    public override bool ToCommand(out AbstractCommand command)
    {
        command = CommandFactory.CreateCommand(Command.SetHmiLockState);
        if (Body is SetHmiLockStateRequestBody body
            && command is SetHmiLockStateCommand hmiLockStateCommand)
        {
            // Only HmiLocked reads as locked, so any other value, including an undefined one,
            // decodes as unlocked.
            hmiLockStateCommand.IsLocked = body.LockState == HmiLockState.HmiLocked;
            return true;
        }

        return false;
    }
}
