using System.Diagnostics;
using System.IO;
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
    }
}
