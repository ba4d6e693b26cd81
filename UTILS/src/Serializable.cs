namespace UTILS;

/// <summary>
/// Marks the classes whose public state is written to and read from JSON.
/// </summary>
public abstract class Serializable
{
}
