/*
 * A set-action command that also names the program to start, its type and the step number to start
 * from.
 */
using DorteNex.L3_Transport.Command;
using System;

namespace DorteNex.L3_Transport.VialinkProtocol.Commands
{
    public class StartProgramCommand : SetActionCommand
    {
        public string Name
        {
            get;
            set;
        }
        public ProgramType Type
        {
            get; set;
        }
        public uint StepToStart
        {
            get; set;
        }
    }
}
