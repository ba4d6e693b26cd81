namespace UTILS;

/// <summary>
/// Base class of everything that reports through the ILoggable events; derived classes raise them
/// with the NotifyLog methods.
/// </summary>
public abstract class Loggable : ILoggable
{
    public event LogInfoEventHandler? LogInfo;
    public event LogWarningEventHandler? LogWarning;
    public event LogExceptionEventHandler? LogException;

    protected void NotifyLogInfo(object sender, ILoggable.Level level, string message)
        => LogInfo?.Invoke(sender, level, message);

    protected void NotifyLogWarning(object sender, ILoggable.Level level, string message)
        => LogWarning?.Invoke(sender, level, message);

    protected void NotifyLogException(object sender, ILoggable.Level level, string message)
        => LogException?.Invoke(sender, level, message);
}
