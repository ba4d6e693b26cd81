/*
 * Event data carrying one settable flag that tells handlers whether a module data transfer
 * succeeded.
 */
using System;

namespace ZalleRex.GUI.Helper.EventArgs
{
    public class ModuleDataReceivedEventArgs : System.EventArgs
    {
        public ModuleDataReceivedEventArgs(bool isTransferSuccessful)
        {
            IsTransferSuccessful = isTransferSuccessful;
        }

        public bool IsTransferSuccessful { get; set; }
    }
}
