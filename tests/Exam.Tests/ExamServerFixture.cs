using System;
using System.Diagnostics;
using System.IO;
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
        private readonly Process server;

        public ExamServerFixture()
        {
            server = StartServer(Port, null);
        }

        public static Process StartServer(int port, string seedFile)
        {
            string exe = Path.Combine(TestPaths.Root, "stubs", "ExamServer", "bin", "Debug", "net48", "ExamServer.exe");
            Process p = TestPaths.StartMono(exe, port + (seedFile == null ? "" : " \"" + seedFile + "\""));
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", port)) return p; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            p.Kill();
            throw new TimeoutException("the stand-in server did not start on port " + port);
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
