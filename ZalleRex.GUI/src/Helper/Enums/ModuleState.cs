/*
 * Four module states; OK is zero, so an unset value reads as OK.
 */
namespace ZalleRex.GUI.Helper.Enums
{
    public enum ModuleState
    {
        OK,
        HOMING,
        INITIALIZATION,
        ERROR
    }
}
