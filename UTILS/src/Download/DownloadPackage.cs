namespace UTILS.Download;

/// <summary>
/// What a download service is fetching.
/// </summary>
public class DownloadPackage
{
    public string? Address { get; set; }
}
