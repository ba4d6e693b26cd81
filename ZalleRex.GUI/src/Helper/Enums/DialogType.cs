/*
 * Seven dialog kinds, numbered from zero in the order they are declared.
 */
namespace ZalleRex.GUI.Helper.Enums
{
    public enum DialogType
    {
        NoDevices,
        TransferSuccessful,
        TransferFailed,
        Attention,
        Confirm,
        DownloadError,
        ConnectionLost
    }
}
