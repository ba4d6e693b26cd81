/*
 * Lifecycle states of a download; None is zero, so it is the default for an unset status.
 */
namespace UTILS.Download.Enums;

public enum DownloadStatus
{
    None = 0,
    Created = 1,
    Running = 2,
    Stopped = 3,
    Paused = 4,
    Completed = 5,
    Failed = 6,
}
