/*
 * A configuration object, read and written as JSON by FileReadWrite, that holds the update,
 * test-update and documentation locations.
 */
namespace UTILS.Config;

public sealed class SystemConfig : ConfigBase
{
    public SystemConfig() { }

    public string UpdateLocation { get; set; }
    public string UpdateLocationTest { get; set; }
    public string DocLocation { get; set; }
}
