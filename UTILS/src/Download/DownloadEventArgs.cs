/*
 * Nested event-argument classes for a download: one carries the address and announced size when
 * the body starts, the other the running byte count against that size on each received chunk.
 */
namespace UTILS.Download;

public static class DownloadEventArgs
{
    public class DownloadStartedEventArgs : EventArgs
    {
        public DownloadStartedEventArgs(string address, long totalBytesToReceive)
        {
            Address = address;
            TotalBytesToReceive = totalBytesToReceive;
        }

        public string Address { get; }
        /// <summary>
        /// -1 when the server does not say.
        /// </summary>
        public long TotalBytesToReceive { get; }
    }

    public class DownloadProgressChangedEventArgs : EventArgs
    {
        public DownloadProgressChangedEventArgs(long receivedBytesSize, long totalBytesToReceive)
        {
            ReceivedBytesSize = receivedBytesSize;
            TotalBytesToReceive = totalBytesToReceive;
        }

        public long ReceivedBytesSize { get; }
        /// <summary>
        /// In DownloadService this is the same value the start event carried, so it stays -1
        /// throughout when the length is unknown.
        /// </summary>
        public long TotalBytesToReceive { get; }
    }
}
