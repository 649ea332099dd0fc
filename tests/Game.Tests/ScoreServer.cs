/*
 * Starts a separate score server process under mono on a free loopback port and exposes its
 * address. The constructor blocks until the process prints a line starting with "listening" and
 * fails after 20 seconds. Dispose kills the process if it is still running.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

/// <summary>
/// Runs the score server stand-in on a free port of 127.0.0.1 for the score board tests.
/// </summary>
public class ScoreServer : IDisposable
{
    public readonly string Address;
    readonly Process process;

    public ScoreServer()
    {
        int port = FreePort();
        Address = "http://127.0.0.1:" + port;
        string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ScoresServer.exe");
        var started = new ManualResetEventSlim();
        process = new Process { StartInfo = new ProcessStartInfo("mono", "\"" + exe + "\" " + port) { UseShellExecute = false, RedirectStandardOutput = true } };
        // Output events fire only after BeginOutputReadLine is called following Start.
        process.OutputDataReceived += (o, e) => { if (e.Data != null && e.Data.StartsWith("listening")) started.Set(); };
        process.Start();
        process.BeginOutputReadLine();
        Assert.True(started.Wait(20000));
    }

    public static int FreePort()
    {
        // Port 0 lets the system choose an unused port, which is released at once so the server
        // can take it.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    public void Dispose()
    {
        if (!process.HasExited) process.Kill();
        process.Dispose();
    }
}
