using ZalleRex.L2_Device;

namespace ZalleRex.GUI.Helper.EventArgs
{
    /// <summary>
    /// Raised with the module that was found, or with a NullMag when no port answered.
    /// </summary>
    public class PortScannerEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initialize a event argument with module data for PortScannerEventArgs
        /// </summary>
        /// <param name="module">Module found by the port scan</param>
        public PortScannerEventArgs(AbstractMag module)
        {
            Module = module;
        }

        public AbstractMag? Module { get; set; }
    }
}
