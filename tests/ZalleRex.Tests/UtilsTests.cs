/*
 * Tests helpers from the UTILS library: config files, a countdown timer, a repeating task base, a
 * process output collector and an HTTP download service. Each test uses its own resources, such as
 * a temporary file, a loopback port or a child shell. Where a failing case exists, it is checked
 * alongside success.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using UTILS;
using UTILS.Config;
using UTILS.Data;
using UTILS.Download;
using UTILS.Download.Enums;

namespace ZalleRex.Tests;

public class UtilsTests
{
    [Fact]
    public void Config_written_to_a_file_reads_back_and_a_missing_file_gives_false()
    {
        // A new Guid on each run keeps the file name unique.
        string file = Path.Combine(Path.GetTempPath(), $"config-{Guid.NewGuid()}.json");
        var config = new SystemConfig { UpdateLocation = "u", UpdateLocationTest = "t", DocLocation = "http://docs/" };

        Assert.True(FileReadWrite.WriteConfig(config, file));
        Assert.True(FileReadWrite.ReadConfig(file, out SystemConfig read));
        Assert.Equal(("u", "t", "http://docs/"), (read.UpdateLocation, read.UpdateLocationTest, read.DocLocation));

        File.Delete(file);
        // Reading a file that does not exist returns false and a null config.
        Assert.False(FileReadWrite.ReadConfig(file, out SystemConfig missing));
        Assert.Null(missing);
    }

    [Fact]
    public void CountdownTimer_counts_down_and_raises_elapsed()
    {
        // With a 100 ms span and 20 as the second argument, the first remaining time reported is
        // 80 ms, one step of 20 below the start.
        using var timer = new CountdownTimer(TimeSpan.FromMilliseconds(100), 20);
        var remaining = new List<TimeSpan>();
        int elapsed = 0;
        timer.UpdateRemainingEvent += (_, r) => { lock (remaining) remaining.Add(r); };
        timer.ElapsedEvent += _ => Interlocked.Increment(ref elapsed);
        timer.Start();

        Assert.True(Wait.Until(() => elapsed > 0));
        // The extra 100 ms checks that Elapsed fires once and Remaining stays at zero.
        Thread.Sleep(100);
        Assert.Equal((1, TimeSpan.Zero), (elapsed, timer.Remaining));
        lock (remaining) Assert.Equal(TimeSpan.FromMilliseconds(80), remaining[0]);
    }

    /// <summary>
    /// Counts its runs; the first one throws.
    /// </summary>
    private class FailingOnceTask : TaskBase
    {
        /// <summary>
        /// A public field, so Interlocked can update it and the test can read it.
        /// </summary>
        public int Runs;
        public FailingOnceTask() : base(5, true) { }
        protected override void Run()
        {
            // Only the first increment returns 1, so only the first run throws.
            if (Interlocked.Increment(ref Runs) == 1) throw new InvalidOperationException("first run");
        }
    }

    [Fact]
    public void A_task_goes_on_after_a_failing_run_and_ends_when_disposed()
    {
        var task = new FailingOnceTask();
        string logged = null;
        task.LogException += (_, _, message) => logged = message;
        task.Start();

        Assert.True(Wait.Until(() => task.Runs >= 3));
        // The base class logs the class name and the message, then keeps scheduling runs.
        Assert.Equal("Exception in FailingOnceTask first run", logged);
        task.Dispose();
        // Disposing ends the loop, after which Status reaches RanToCompletion.
        Assert.True(Wait.Until(() => task.Status == TaskStatus.RanToCompletion));
    }

    [Fact]
    public void ProcessExecutor_collects_output_lines()
    {
        var process = new Process
        {
            StartInfo = new ProcessStartInfo("sh", "-c \"echo one; echo two\"") { RedirectStandardOutput = true, UseShellExecute = false }
        };
        // The process is handed over unstarted; the executor starts it and collects its output
        // lines, with 5000 passed as given.
        var executor = new ProcessExecutor(process, 5000);

        Assert.True(Wait.Until(() => executor.ReceivedData.Count == 2));
        Assert.Equal(new[] { "one", "two" }, executor.ReceivedData);
    }

    /// <summary>
    /// Binding to port 0 lets the system pick a free port, which is released again so the
    /// HttpListener can take it.
    /// </summary>
    private static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    [Fact]
    public async Task DownloadService_returns_the_body_or_null_with_the_error()
    {
        int port = FreePort();
        using var server = new HttpListener();
        server.Prefixes.Add($"http://127.0.0.1:{port}/");
        server.Start();
        // The server answers one request only; the failing download goes to a different port that
        // has no listener.
        _ = Task.Run(async () =>
        {
            var context = await server.GetContextAsync();
            var body = "{\"manual\":\"file.pdf\"}"u8.ToArray();
            context.Response.ContentLength64 = body.Length;
            await context.Response.OutputStream.WriteAsync(body);
            context.Response.Close();
        });

        using var service = new DownloadService();
        AsyncCompletedEventArgs completed = null;
        bool started = false;
        service.DownloadStarted += (_, _) => started = true;
        service.DownloadFileCompleted += (_, e) => completed = e;

        using (var stream = await service.DownloadFileTaskAsync($"http://127.0.0.1:{port}/Manual-Version.json", progress: null))
        {
            Assert.Equal("{\"manual\":\"file.pdf\"}", new StreamReader(stream).ReadToEnd());
        }
        Assert.True(started);
        Assert.Null(completed.Error);
        Assert.Equal(DownloadStatus.Completed, service.Status);

        // With nothing listening on the new port, the download returns null and the completed
        // event carries an error.
        var failed = await service.DownloadFileTaskAsync($"http://127.0.0.1:{FreePort()}/none", progress: null);
        Assert.Null(failed);
        Assert.NotNull(completed.Error);
        Assert.Equal(DownloadStatus.Failed, service.Status);
    }
}
