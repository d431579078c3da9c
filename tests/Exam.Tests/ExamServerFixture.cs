using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

// The client keeps its token, user and windows in static state: its tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Exam.Tests
{
    /// <summary>
    /// Starts the stand-in exam server (stubs/ExamServer) on the port the client's config names, for
    /// the tests that go through the client's own code to it; stops it when they are done.
    /// </summary>
    public sealed class ExamServerFixture : IDisposable
    {
        public const int Port = 5080;
        private static readonly List<string> printed = new List<string>();
        private readonly Process server;

        public ExamServerFixture()
        {
            server = StartServer(Port, null, (s, e) => { lock (printed) printed.Add(e.Data); });
        }

        /// <summary>Whether the fixture's server has printed the line.</summary>
        public static bool Printed(string line)
        {
            lock (printed) return printed.Contains(line);
        }

        /// <summary>Starts a server on the port; with appVersion, from a copy of the seed that names that version.</summary>
        public static Process StartServer(int port, string appVersion, DataReceivedEventHandler output = null)
        {
            string exe = Path.Combine(TestPaths.Root, "stubs", "ExamServer", "bin", "Debug", "net48", "ExamServer.exe");
            string seedFile = appVersion == null ? null : Path.GetTempFileName();
            if (seedFile != null)
                File.WriteAllText(seedFile, File.ReadAllText(Path.Combine(TestPaths.Root, "stubs", "ExamServer", "seed.json"))
                    .Replace("\"appVersion\": \"1.0.0.0\"", "\"appVersion\": \"" + appVersion + "\""));
            Process p = TestPaths.StartMono(exe, port + (seedFile == null ? "" : " \"" + seedFile + "\""), output);
            try
            {
                for (int i = 0; i < 100; i++)
                {
                    try { using (new TcpClient("127.0.0.1", port)) return p; }
                    catch (SocketException) { Thread.Sleep(100); }
                }
            }
            finally { if (seedFile != null) File.Delete(seedFile); }
            p.Kill();
            throw new TimeoutException("the stand-in server did not start on port " + port);
        }

        /// <summary>A 127.0.0.1 port nothing listens on.</summary>
        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Dispose()
        {
            if (!server.HasExited) server.Kill();
            server.Dispose();
        }
    }

    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<ExamServerFixture> { }
}
