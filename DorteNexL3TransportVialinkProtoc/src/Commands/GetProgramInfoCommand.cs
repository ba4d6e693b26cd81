/*
 * Holds program details read back: name, type, file version, model, tip box orientation, and a
 * main and a sub tip. Each tip is a TipInfo pairing a tip type with a total count.
 */
using System;

namespace DorteNex.L3_Transport.VialinkProtocol.Commands
{
    public class TipInfo
    {
        public TipType TipType { get; set; }
        public int TotalNumber { get; set; }
    }

    public class GetProgramInfoCommand : L3_Transport.Command.AbstractCommand
    {
        public string ProgramName { get; set; }
        public ProgramType ProgramType { get; set; }
        public Version FileVersion { get; set; }
        public PipetteModelNumber PipetteModel { get; set; }
        public TipInfo MainTip { get; set; }
        public TipInfo SubTip { get; set; }
        public TipBoxOrientation TipBoxOrientation { get; set; }


        /// <summary>
        /// MainTip, SubTip and FileVersion exist from the start so their members can be filled in
        /// place. ProgramName is left null.
        /// </summary>
        public GetProgramInfoCommand()
        {
            MainTip = new TipInfo();
            SubTip = new TipInfo();
            FileVersion = new Version();
        }
    }
}
