/*
 * Base for action requests carrying an action type; StartProgramCommand and ErrorRecoveryCommand
 * derive from it. The two tip-eject properties are marked obsolete. ToString uses the runtime type
 * name, so subclasses print their own name.
 */
using System;

namespace DorteNex.L3_Transport.VialinkProtocol.Commands
{
    public class SetActionCommand : L3_Transport.Command.AbstractCommand
    {
        public ActionType ActionType
        {
            get; set;
        }
        [Obsolete("Use EjectTipsCommand from VIalinkProtocol v18")]
        public TipEjection TipEjection
        {
            get; set;
        }
        [Obsolete("Use EjectTipsCommand from VIalinkProtocol v18")]
        public EjectPosition EjectPosition
        {
            get; set;
        }
     
        public override string ToString()
        {
            return $"{base.ToString()}, {GetType().Name} ({ActionType})";
        }
    }
}
