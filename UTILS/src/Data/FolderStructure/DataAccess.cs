using Newtonsoft.Json;

namespace UTILS.Data.FolderStructure;

/// <summary>
/// Writes objects as JSON to a file or stream and maps JSON back onto an object.
/// </summary>
public static class DataAccess
{
    public static bool WriteJson<T>(T context, string fileName, Type type)
    {
        File.WriteAllText(fileName, JsonConvert.SerializeObject(context, type, Formatting.Indented, null));
        return true;
    }

    /// <summary>
    /// The stream stays open, so a MemoryStream can be read back.
    /// </summary>
    public static bool WriteJson<T>(T context, Stream stream, Type type)
    {
        using var writer = new StreamWriter(stream, leaveOpen: true);
        writer.Write(JsonConvert.SerializeObject(context, type, Formatting.Indented, null));
        return true;
    }

    public static bool ReadJson<T>(string fileName, out T context, Type type)
    {
        context = (T)JsonConvert.DeserializeObject(File.ReadAllText(fileName), type)!;
        return context != null;
    }

    public static bool ReadJson<T>(Stream stream, out T context, Type type)
    {
        using var reader = new StreamReader(stream, leaveOpen: true);
        context = (T)JsonConvert.DeserializeObject(reader.ReadToEnd(), type)!;
        return context != null;
    }
}
