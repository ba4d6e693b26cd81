/*
 * Event data carrying a thumb direction, set by the constructor and settable afterwards.
 */
using ZalleRex.GUI.Helper.Enums;

namespace ZalleRex.GUI.Helper.EventArgs
{
    public class ThumbDirectionEventArgs : System.EventArgs
    {
        public ThumbDirectionEventArgs(ThumbDirection direction)
        {
            ThumbDirection = direction;
        }

        public ThumbDirection ThumbDirection { get; set; }
    }
}
