using System.Runtime.CompilerServices;

namespace ZalleRex.Tests;

internal static class Wait
{
    /// <summary>
    /// The simulated modules keep a pool thread each for their loops, so the pool starts larger.
    /// </summary>
    [ModuleInitializer]
    internal static void GrowThreadPool() => ThreadPool.SetMinThreads(256, 256);

    /// <summary>
    /// Polls the condition until it holds or the time runs out; returns its last value.
    /// </summary>
    public static bool Until(Func<bool> condition, int timeoutMs = 3000)
    {
        var deadline = DateTime.UtcNow.AddMilliseconds(timeoutMs);
        while (!condition())
        {
            if (DateTime.UtcNow > deadline) return condition();
            Thread.Sleep(10);
        }
        return true;
    }
}
