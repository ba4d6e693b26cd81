/*
 * Three control states, numbered from zero; Inactive is the default value.
 */
namespace ZalleRex.GUI.Helper.Enums
{
    public enum ConfigControlState
    {
        Inactive,
        Active,
        Error
    }
}
