/*
 * Holds the status reply: pipette status, master and sub step numbers and types, two error codes,
 * total and remaining delay, skip-delay rule, tip load row and positions, and tip state.
 */
using DorteNex.L3_Transport.Command;

namespace DorteNex.L3_Transport.VialinkProtocol.Commands
{
    public class GetStatusCommand : L3_Transport.Command.AbstractCommand
    {
        public PipetteStatus Status { get; set; }
        public ushort MasterStepNumber { get; set; }
        public StepType MasterStepType { get; set; }
        public ushort SubStepNumber { get; set; }
        public StepType SubStepType { get; set; }
        public byte ErrorCodePipette { get; set; }
        public byte ErrorCodeAssistPlus { get; set; }
        public uint TotalDelayTime { get; set; }
        public uint RemainingDelayTime { get; set; }
        public SkipDelay SkipDelayAllowed { get; set; }
        public byte TiploadRow { get; set; }
        public bool TiploadColumnFull { get; set; }
        public byte MainTiptypeLoadPositionY { get; set; }
        public byte MainTiptypeLoadPositionX { get; set; }
        public byte SubTiptypeLoadPositionX { get; set; }
        public byte SubTiptypeLoadPositionY { get; set; }
        public DoneTipType TipType { get; set; }
        public TipStatus TipLoaded { get; set; }


        public override string ToString()
        {
            // The extra fields are printed only once the state is Responsed. Before then they hold
            // defaults, and only the base text is shown. The master step prints as type, colon,
            // number; step 3 shows its type name followed by :3.
            if (State == AbstractCommand.CommandState.Responsed)
            {
                return $"{base.ToString()}, {Status}, {MasterStepType}:{MasterStepNumber}";
            }
            else
            {
                // The base override may return null. The ?? turns that into an empty string, so
                // this method does not return null.
                return base.ToString() ?? "";
            }
        }
    }
}
