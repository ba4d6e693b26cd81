/*
 * Request frame for the start-program set action. ToCommand turns the parsed body into a
 * StartProgramCommand whose action type is always StartProgram.
 */
using DorteNex.L3_Transport.VialinkProtocol.Commands;

namespace DorteNex.L3_Transport.VialinkProtocol.V18.Frames.RemoteMode.SetAction
{
    /* Message ID 0x0093 (REQ)  Start Program (Action) */
    internal class ProgramStartRequest : SetActionRequest
    {
        #region [Constructors]

        public ProgramStartRequest() : base()
        {
            Body = new ProgramStartRequestBody();
        }
        #endregion

        public override bool ToCommand(out L3_Transport.Command.AbstractCommand command)
        {
            command = null;

            if (Body is ProgramStartRequestBody requestBody)
            {
                // Every NUL character in the fixed-width name is removed and surrounding
                // whitespace is trimmed, so "Mix\0\0" becomes "Mix".
                command = new StartProgramCommand()
                {
                    ActionType = ActionType.StartProgram,
                    Name = requestBody.ProgramName.Value.Replace("\0", string.Empty).Trim(),
                    Type = requestBody.ProgramType,
                    StepToStart = requestBody.StartFromStep
                };

                return true;
            }
            return false;
        }
    }
}
