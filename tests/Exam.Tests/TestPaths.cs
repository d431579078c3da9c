using System;
using System.Diagnostics;
using System.IO;

namespace Exam.Tests
{
    /// <summary>Where the built programs are, and how a test starts one the way a user does.</summary>
    internal static class TestPaths
    {
        public static readonly string Root = FindRoot();
        public static readonly string AppFolder = Path.Combine(Root, "bin");

        private static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (dir != null && !File.Exists(Path.Combine(dir, "Exam.sln")))
                dir = Path.GetDirectoryName(dir);
            return dir ?? throw new DirectoryNotFoundException("Exam.sln not found above the test folder");
        }

        public static Process StartMono(string exe, string args)
        {
            var psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + args)
            {
                UseShellExecute = false,
                WorkingDirectory = Path.GetDirectoryName(exe),
            };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(psi);
        }
    }
}
