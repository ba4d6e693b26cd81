/*
 * Holds one custom program entry read back: a not-available flag, number, type, volume ID, mode,
 * name and step count. ProgramName starts null.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.Commands
{
    public class ReadCustomProgramCommand : L3_Transport.Command.AbstractCommand
    {
        public bool ProgramNotAvailable { get; set; }
        public int ProgramNumber { get; set; }
        public CustomProgramType ProgramType { get; set; }
        public Viaflo96_384VolumeId VolumeId { get; set; }
        public Viaflo96_384ProgramMode ProgramMode { get; set; }
        public string ProgramName { get; set; }
        public int NumberOfSteps { get; set; }
        public ReadCustomProgramCommand()
        {

        }
    }
}
