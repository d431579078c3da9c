using System;
using System.Diagnostics;
using System.IO;
using System.Text;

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

        /// <summary>Starts the program under Mono; with output, each line it prints goes there.</summary>
        public static Process StartMono(string exe, string args, DataReceivedEventHandler output = null)
        {
            var psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + args)
            {
                UseShellExecute = false,
                WorkingDirectory = Path.GetDirectoryName(exe),
                RedirectStandardOutput = output != null,
                StandardOutputEncoding = output != null ? Encoding.UTF8 : null,
            };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            // Mono writes the console in the locale's charset: UTF-8 for the Chinese it prints.
            if (output != null) psi.EnvironmentVariables["LC_ALL"] = "C.UTF-8";
            var p = new Process { StartInfo = psi };
            if (output != null) p.OutputDataReceived += output;
            p.Start();
            if (output != null) p.BeginOutputReadLine();
            return p;
        }
    }
}
