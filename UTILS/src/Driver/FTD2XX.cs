/*
 * Binds to the native ftd2xx library so managed code can ask for its version.
 */
using System.Runtime.InteropServices;

namespace UTILS.Driver;

internal static class FTD2XX
{
    /// <summary>
    /// The version number is written into the ref argument, and the int result is the native status
    /// code.
    /// </summary>
    [DllImport("ftd2xx.dll", EntryPoint = "FT_GetLibraryVersion")]
    public static extern int FT_GetLibraryVersion(ref uint version);
}
