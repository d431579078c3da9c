/*
 * Checks the updater in two ways. The built program is run under Mono with no arguments and must
 * exit cleanly. HttpDownload is pointed at a raw TCP server that sends five of the ten bytes it
 * promises, then the other five, and the test checks the Range headers sent and the file's final
 * contents.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using GallaNo;
using Xunit;

namespace Exam.Tests
{
    public class UpdaterTests
    {
        // The updater started with no arguments (as a user double-clicking it) closes its own
        // window in Update_Load and ends.
        [Fact]
        public void UpdaterWithoutArgumentsClosesItself()
        {
            string exe = Path.Combine(TestPaths.AppFolder, "自动更新.exe");
            using (Process p = TestPaths.StartMono(exe, ""))
            {
                Assert.True(p.WaitForExit(60000), "the updater did not close by itself");
                Assert.Equal(0, p.ExitCode);
            }
        }

        // The updater's download (HttpDownload): a reply cut short stays as the unfinished file,
        // and the next download asks for the rest and finishes the file.
        [Fact]
        public async Task ShortDownloadIsResumedWhereItStopped()
        {
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/pkg.zip";
            // A new random folder, so the only file in it is the download; it is deleted in
            // finally.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            var ranges = new List<string>();
            try
            {
                // The first reply promises ten bytes but sends five, which leaves the file short;
                // the second reply is a 206 that carries the rest.
                foreach (string reply in new[] { "200 OK\r\nContent-Length: 10\r\n\r\n12345", "206 Partial Content\r\nContent-Length: 5\r\n\r\n67890" })
                {
                    Task served = Task.Run(() =>
                    {
                        using (TcpClient client = listener.AcceptTcpClient())
                        {
                            NetworkStream stream = client.GetStream();
                            var request = new StringBuilder();
                            var buffer = new byte[1024];
                            // Reads only up to the blank line that ends the headers; the request
                            // has no body.
                            while (!request.ToString().Contains("\r\n\r\n"))
                                request.Append(Encoding.ASCII.GetString(buffer, 0, stream.Read(buffer, 0, buffer.Length)));
                            // Single fails if the request has no Range header, so the first
                            // download must send one as well.
                            ranges.Add(request.ToString().Split('\n').Single(l => l.StartsWith("Range:")).Substring(6).Trim());
                            // Connection: close is placed inside the header block, before the
                            // blank line.
                            byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 " + reply.Replace("\r\n\r\n", "\r\nConnection: close\r\n\r\n"));
                            stream.Write(answer, 0, answer.Length);
                            // Closing the sending side ends the stream right after the short body.
                            client.Client.Shutdown(SocketShutdown.Send);
                        }
                    });
                    var download = new HttpDownload();
                    download.DownLoad(url, Path.Combine(dir, "pkg.zip"));
                    Assert.Same(served, await Task.WhenAny(served, Task.Delay(10000)));
                    // The download runs on its own thread th; joining it makes the second round
                    // start after the file is written.
                    Assert.True(ClientTestHelpers.Field<Thread>(download, "th").Join(10000));
                }
                // Five bytes were saved, so the second request resumes at bytes=5-.
                Assert.Equal(new[] { "bytes=0-", "bytes=5-" }, ranges);
                // Exactly one file must remain, holding both halves in order.
                Assert.Equal("1234567890", File.ReadAllText(Directory.GetFiles(dir).Single()));
            }
            finally
            {
                listener.Stop();
                Directory.Delete(dir, true);
            }
        }
    }
}
