namespace UTILS;

/// <summary>
/// sender, level, message
/// </summary>
public delegate void LogInfoEventHandler(object sender, ILoggable.Level level, string message);
/// <summary>
/// sender, level, message
/// </summary>
public delegate void LogWarningEventHandler(object sender, ILoggable.Level level, string message);
/// <summary>
/// sender, level, message
/// </summary>
public delegate void LogExceptionEventHandler(object sender, ILoggable.Level level, string message);

/// <summary>
/// Use this interface for notifying with events:
/// info - warning - exception. All in relation with a ILogger implementation
/// </summary>
public interface ILoggable
{
    /// <summary>
    /// where a log may occur
    /// </summary>
    public enum Level
    {
        /// <summary>
        /// The named aliases below share numbers with the areas above, so Debug equals Transport
        /// and Minimum equals BusinessLogic.
        /// </summary>
        None = 0,
        Driver = 1,
        Data = 2,
        Transport = 3,
        Device = 4,
        Network = 5,
        BusinessLogic = 6,
        /// <summary>
        /// Because of the shared values, a switch over Level cannot have separate cases for an
        /// alias and its area.
        /// </summary>
        Trace = Driver,
        Debug = Transport,
        Info = Device,
        Minimum = BusinessLogic,
    }

    event LogInfoEventHandler LogInfo;
    event LogWarningEventHandler LogWarning;
    event LogExceptionEventHandler LogException;
}
