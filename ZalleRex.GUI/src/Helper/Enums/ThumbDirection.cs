/*
 * Int-backed directions where Middle is zero, TopDown one and BottomUp two.
 */
namespace ZalleRex.GUI.Helper.Enums
{
    public enum ThumbDirection : int
    {
        Middle,
        TopDown,
        BottomUp
    }
}
