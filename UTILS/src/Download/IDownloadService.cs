/*
 * Contract for a disposable, cancellable download service that exposes its package and current
 * status, raises started, progress and completion events, and returns the downloaded content as a
 * stream.
 */
using System.ComponentModel;
using UTILS.Download.Enums;

namespace UTILS.Download;

public interface IDownloadService : IDisposable
{
    DownloadPackage? Package { get; set; }

    DownloadStatus Status { get; }

    event EventHandler<DownloadEventArgs.DownloadProgressChangedEventArgs>? DownloadProgressChanged;
    event EventHandler<AsyncCompletedEventArgs>? DownloadFileCompleted;
    event EventHandler<DownloadEventArgs.DownloadStartedEventArgs>? DownloadStarted;

    /// <summary>
    /// The progress reporter may be null, and the cancellation token is optional.
    /// </summary>
    Task<Stream> DownloadFileTaskAsync(string address, IProgress<float>? progress, CancellationToken cancellationToken = default);

    void CancelAsync();
}
