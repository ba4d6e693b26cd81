/*
 * Fetches an address with one shared HttpClient and copies the body in chunks into a MemoryStream,
 * which is rewound and returned, raising start, progress and completion events along the way. Each
 * call replaces Package and the cancellation source, so CancelAsync reaches only the most recent
 * download. Failures and cancellation are not thrown to the caller; they end in a null result plus
 * a completion event that tells which of the two happened.
 */
using System.ComponentModel;
using System.Net.Http;
using UTILS.Download.Enums;

namespace UTILS.Download;

/// <summary>
/// Downloads a file over HTTP into memory.
/// </summary>
public class DownloadService : IDownloadService
{
    private static readonly HttpClient Client = new();
    private CancellationTokenSource _cancellation = new();

    public DownloadPackage? Package { get; set; }
    public DownloadStatus Status { get; private set; }

    public event EventHandler<DownloadEventArgs.DownloadProgressChangedEventArgs>? DownloadProgressChanged;
    public event EventHandler<AsyncCompletedEventArgs>? DownloadFileCompleted;
    public event EventHandler<DownloadEventArgs.DownloadStartedEventArgs>? DownloadStarted;

    /// <summary>
    /// Returns null when the download fails or is cancelled; DownloadFileCompleted then carries the
    /// error or the cancellation.
    /// </summary>
    public async Task<Stream> DownloadFileTaskAsync(string address, IProgress<float>? progress, CancellationToken cancellationToken = default)
    {
        Package = new DownloadPackage { Address = address };
        // Linked, so both the caller's token and CancelAsync end this download.
        _cancellation = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
        var token = _cancellation.Token;
        Status = DownloadStatus.Created;
        try
        {
            // ResponseHeadersRead returns once the headers arrive, so the body is streamed by the
            // loop below. A non-success status throws here and ends as Failed.
            using var response = await Client.GetAsync(address, HttpCompletionOption.ResponseHeadersRead, token);
            response.EnsureSuccessStatusCode();
            long total = response.Content.Headers.ContentLength ?? -1;
            Status = DownloadStatus.Running;
            DownloadStarted?.Invoke(this, new DownloadEventArgs.DownloadStartedEventArgs(address, total));

            var result = new MemoryStream();
            using var body = await response.Content.ReadAsStreamAsync(token);
            var buffer = new byte[81920];
            int read;
            while ((read = await body.ReadAsync(buffer, token)) > 0)
            {
                result.Write(buffer, 0, read);
                DownloadProgressChanged?.Invoke(this, new DownloadEventArgs.DownloadProgressChangedEventArgs(result.Length, total));
                // Reports a percentage only when the length is known; for example, 40960 of 163840
                // bytes reports 25.
                if (total > 0) progress?.Report(result.Length * 100f / total);
            }
            // Rewound so the caller reads from the first byte.
            result.Position = 0;
            Status = DownloadStatus.Completed;
            DownloadFileCompleted?.Invoke(this, new AsyncCompletedEventArgs(null, false, Package));
            return result;
        }
        catch (Exception ex)
        {
            // The token decides the outcome, not the exception type: anything thrown after
            // cancellation was requested counts as Stopped and carries no error.
            bool cancelled = token.IsCancellationRequested;
            Status = cancelled ? DownloadStatus.Stopped : DownloadStatus.Failed;
            DownloadFileCompleted?.Invoke(this, new AsyncCompletedEventArgs(cancelled ? null : ex, cancelled, Package));
            return null!;
        }
    }

    /// <summary>
    /// Before the first download, this cancels the initial unlinked source, which affects nothing.
    /// </summary>
    public void CancelAsync() => _cancellation.Cancel();

    public void Dispose()
    {
        _cancellation.Dispose();
        GC.SuppressFinalize(this);
    }
}
