using System.IO;
using UTILS.Config;
using UTILS.Data.FolderStructure;

namespace UTILS.Data;

/// <summary>
/// class type which can write a json string to a file or read it in to a custom object
/// </summary>
public sealed class FileReadWrite : Loggable
{
    /// <summary>
    /// The instance exists only so the static methods can raise logging events through Loggable; it
    /// is created on the first failed read.
    /// </summary>
    private static readonly Lazy<FileReadWrite> instance = new(() => new FileReadWrite());

    private static FileReadWrite Instance => instance.Value;

    /// <summary>
    /// Write the context to file in json format
    /// </summary>
    public static bool WriteConfig<T>(T context, string fileName) where T : ConfigBase
        => DataAccess.WriteJson(context, fileName, typeof(T));

    /// <summary>
    /// Write to a stream, typically a MemoryStream
    /// </summary>
    public static bool WriteConfig<T>(T context, Stream stream) where T : ConfigBase
        => DataAccess.WriteJson(context, stream, typeof(T));

    /// <summary>
    /// Write the context to file in json format, serialized as the given type
    /// </summary>
    public static bool WriteConfig<T>(T context, string fileName, Type specificType) where T : ConfigBase
        => DataAccess.WriteJson(context, fileName, specificType);

    /// <summary>
    /// Write the context to a stream in json format, serialized as the given type
    /// </summary>
    public static bool WriteConfig<T>(T context, Stream stream, Type specificType) where T : ConfigBase
        => DataAccess.WriteJson(context, stream, specificType);


    /// <summary>
    /// In the file is a json string which is mapped on to the object T
    /// </summary>
    public static bool ReadConfig<T>(string fileName, out T context) where T : ConfigBase
        => ReadConfig(fileName, out context, typeof(T));

    /// <summary>
    /// In the file is a json string which is mapped on to the object T
    /// </summary>
    public static bool ReadConfig<T>(Stream stream, out T context) where T : ConfigBase
        => ReadConfig(stream, out context, typeof(T));

    /// <summary>
    /// In the file is a json string which is mapped on to the object T
    /// </summary>
    public static bool ReadConfig<T>(string fileName, out T context, Type specificType) where T : ConfigBase
    {
        // An out parameter must be assigned before the try, so a throwing read still leaves
        // context at its default (null) when false is returned.
        context = default;

        try
        {
            // Only read failures are caught here; the write overloads pass any exception from
            // DataAccess straight to the caller.
            return DataAccess.ReadJson(fileName, out context, specificType);
        }
        catch (Exception ex)
        {
            // Context is still the default at this point, so the log call receives null for it
            // rather than a loaded config.
            Instance.NotifyLogException(context, ILoggable.Level.Data, $"Config does not exist: {fileName} - {ex.Message}");
            return false;
        }
    }

    /// <summary>
    /// In the file is a json string which is mapped on to the object T
    /// </summary>
    public static bool ReadConfig<T>(Stream stream, out T context, Type specificType) where T : ConfigBase
    {
        context = default;

        try
        {
            return DataAccess.ReadJson(stream, out context, specificType);
        }
        catch (Exception ex)
        {
            // The message says no stream, but any exception from reading or mapping the stream is
            // reported with this text.
            Instance.NotifyLogException(context, ILoggable.Level.Data, $"No Stream for config: {ex.Message}");
            return false;
        }
    }
}
