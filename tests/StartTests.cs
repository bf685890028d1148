/*
 * Runs the built program as a separate process and checks it from outside: the window it opens,
 * the log it writes and its exit code.
 */
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace A.Tests {
    /// <summary>
    /// Runs Program.exe as its user does, under Mono; the start test needs the X display that
    /// xvfb-run gives the test command.
    /// </summary>
    public class StartTests {
        private static Process Run(string arguments) {
            // The assembly path is quoted so a path with spaces stays one argument.
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + typeof(FB).Assembly.Location + "\" " + arguments);
            info.UseShellExecute = false;
            return Process.Start(info);
        }

        private static string Windows() {
            ProcessStartInfo info = new ProcessStartInfo("xwininfo", "-root -tree");
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            using (Process lister = Process.Start(info)) {
                return lister.StandardOutput.ReadToEnd();
            }
        }

        [Fact]
        public void StartLogsTheCommandLineAndOpensTheSetupWindow() {
            string log = Path.GetTempFileName();
            using (Process program = Run("cbc6prod1 cbcbpartner1 cbeb" + log)) {
                // Waits up to 200 polls of 100 ms, about 20 seconds, for a window titled Program.
                for (int wait = 0; wait < 200 && !Windows().Contains("\"Program\""); wait++) {
                    Thread.Sleep(100);
                }
                Assert.Contains("\"Program\"", Windows());
                Assert.False(program.HasExited);
                program.Kill();
            }
            string separator = ZD.B(1141);
            // Each argument is logged with a separator after it, last argument first; TrimEnd
            // drops the line end the log adds.
            Assert.Equal("cbeb" + log + separator + "cbcbpartner1" + separator + "cbc6prod1" + separator, File.ReadAllText(log).TrimEnd());
        }

        [Theory]
        [InlineData("cbcbpartner1", 4948)]
        [InlineData("cbc6prod1", 4952)]
        public void MissingProductOrPartnerWithoutConfigEndsBeforeTheWindow(string arguments, int codeId) {
            // A random name, unlike GetTempFileName, creates no file, so the last assert can show
            // that no log was written.
            string log = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            using (Process program = Run(arguments + " cbeb" + log)) {
                Assert.True(program.WaitForExit(20000));
                // Partner alone exits with code 2, product alone with 3.
                Assert.Equal(AE.C(codeId), program.ExitCode);
            }
            Assert.False(File.Exists(log));
        }
    }
}
