/*
 * Chooses the step object for a custom-program step type, so the step's parameters are read with
 * that type's layout. Several types share one class: seven dosing-like types map to DosingStep and
 * six parameterless ones map to StepWithoutParam. Every other listed type has its own class. Each
 * created step carries the given type and number. A type with no case yields null, so callers must
 * check the result.
 */
namespace DorteNex.L3_Transport.VialinkProtocol.V16.Frames;

using DorteNex.Utils;

internal static class BaseStepFactory
{
    /// <summary>
    /// The exact enum value is stored on the step, so steps that share a class can still be told
    /// apart by StepType.
    /// </summary>
    public static BaseStep? CreateStepByType(CustomProgramStepType type, ushort stepNumber)
    {
        switch (type)
        {
            case CustomProgramStepType.None:
            case CustomProgramStepType.Aspirate:
            case CustomProgramStepType.Dispense:
            case CustomProgramStepType.Mix:
            case CustomProgramStepType.Purge:
            case CustomProgramStepType.DispenseNBO:
            case CustomProgramStepType.MixNBO:
                // None is grouped with the dosing types, so an unset type still gets a DosingStep
                // rather than null.
                return new DosingStep() { StepType = type, StepNumber = stepNumber };
            case CustomProgramStepType.BlowOut:
            case CustomProgramStepType.BlowIn:
            case CustomProgramStepType.TipChange:
            case CustomProgramStepType.TipLoad:
            case CustomProgramStepType.TipEject:
            case CustomProgramStepType.Beep:
                return new StepWithoutParam() { StepType = type, StepNumber = stepNumber };
            case CustomProgramStepType.VoyagerMoveTips:
                return new MoveTipsStep() { StepType = type, StepNumber = stepNumber };
            case CustomProgramStepType.PromptPause:
                return new PromptPause() { StepType = type, StepNumber = stepNumber };
            case CustomProgramStepType.MoveX_Z:
                return new MoveXZ() { StepType = type, StepNumber = stepNumber };
            case CustomProgramStepType.MoveX:
                return new MoveX() { StepType = type, StepNumber = stepNumber };
            case CustomProgramStepType.MoveZ:
                return new MoveZ() { StepType = type, StepNumber = stepNumber };
            case CustomProgramStepType.Delay:
                return new Delay() { StepType = type, StepNumber = stepNumber };
            case CustomProgramStepType.SetZHeight:
                return new SetZHeight() { StepType = type, StepNumber = stepNumber };
            case CustomProgramStepType.Loop:
                return new Loop() { StepType = type, StepNumber = stepNumber };
            // TipAlign2Strength is the only tip-align type with a case here, and its class has a
            // Strength byte among its four single-byte fields.
            case CustomProgramStepType.TipAlign2Strength:
                return new TipAlign() { StepType = type, StepNumber = stepNumber };
            case CustomProgramStepType.Call:
                return new Call() { StepType = type, StepNumber = stepNumber };
            case CustomProgramStepType.MoveY:
                return new MoveY() { StepType = type, StepNumber = stepNumber };
            case CustomProgramStepType.Timer:
                return new TimerStep() { StepType = type, StepNumber = stepNumber };
            case CustomProgramStepType.PipettingHeight:
                return new SetPipettingHeight() { StepType = type, StepNumber = stepNumber };
        }
        // Reached by any type without a case, including values outside the enum; the caller gets
        // null rather than an exception.
        return null;
    }
}
