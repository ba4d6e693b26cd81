/*
 * Event data naming the dialog type to show; only the constructor can set it.
 */
using ZalleRex.GUI.Helper.Enums;
using System;

namespace ZalleRex.GUI.Helper.EventArgs
{
    public class ShowDialogEventArgs : System.EventArgs
    {
        public ShowDialogEventArgs(DialogType dialogType)
        {
            DialogType = dialogType;
        }

        public DialogType DialogType { get; private set; }
    }
}
