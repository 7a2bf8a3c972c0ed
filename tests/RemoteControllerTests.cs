/*
 * Tests the remote controller in two ways. The first runs it in-process, with the current
 * directory switched to an empty temp folder. The second launches it as separate mono processes
 * from the application folder. The tests check the command file it writes, the lines it adds to
 * the shared RotaryTable.log, and whether it closes or exits. Cleanup restores the working
 * directory, or kills the rotary table program that the second test leaves running.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using RotaryTableRemoteControl;
using Xunit;

namespace TalroLin.RotaryTable.Tests
{
    public class RemoteControllerTests
    {
        [Fact]
        public void WritesTheCommandFileAndClosesWithoutTheProgramInItsFolder()
        {
            // A new GUID-named temp folder is always empty, so no TalroLin.RotaryTable.exe sits
            // beside the command file and the controller has to take its not-found path.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            string workingFolder = Environment.CurrentDirectory;
            // The current directory belongs to the whole process. The assertions expect both the
            // command file and the program path to be resolved against it, so it must be restored
            // in finally.
            Environment.CurrentDirectory = folder;
            try
            {
                RotaryTableRemoteController controller = new RotaryTableRemoteController(12.5);
                controller.Show();
                string commandFile = Path.Combine(folder, "RotaryTableNextPosition.txt");
                // Comparing with 12.5.ToString() instead of a literal makes the expected text
                // follow the current culture's decimal separator.
                Assert.Equal(12.5.ToString(), File.ReadAllText(commandFile));
                Assert.Contains("Path does not exists: " + Path.Combine(folder, "TalroLin.RotaryTable.exe"), TestSupport.Log());

                // The form is expected to dispose itself. Pump keeps the message loop running so
                // that its timers can fire, for up to 10 s.
                Assert.True(TestSupport.Pump(() => controller.IsDisposed));
                Assert.True(File.Exists(commandFile));
            }
            finally
            {
                Environment.CurrentDirectory = workingFolder;
                // The recursive delete also removes the command file that the controller left
                // behind.
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Both programs as a user starts them from their folder: the first remote controller starts
        /// the rotary table program, the second finds it running; each ends once its angle is reached.
        /// </summary>
        [Fact]
        public void RemoteControllerStartsTheRotaryTableProgramOnceAndEndsWhenTheAngleIsReached()
        {
            // Deleting the command file first means a stale angle from an earlier run cannot be
            // picked up.
            File.Delete(Path.Combine(TestSupport.AppFolder, "RotaryTableNextPosition.txt"));
            // Only log text written after this length is inspected, because the log file keeps
            // entries from earlier tests and runs.
            int logLength = TestSupport.Log().Length;
            try
            {
                // The order matters: the "20" run should start the table program and the "25" run
                // should find it already running.
                foreach (string angle in new[] { "20", "25" })
                {
                    // The working directory is set to the application folder, so the controller
                    // looks for the table program next to itself.
                    ProcessStartInfo info = new ProcessStartInfo("mono", "RotaryTableRemoteControl.exe " + angle);
                    info.WorkingDirectory = TestSupport.AppFolder;
                    info.UseShellExecute = false;
                    using (Process remote = Process.Start(info))
                    {
                        Assert.True(remote.WaitForExit(60000));
                        Assert.Equal(0, remote.ExitCode);
                    }
                }
                string log = TestSupport.Log().Substring(logLength);
                // Assert.Single requires exactly one startup line across both runs, which shows
                // that the second controller did not start another table program.
                Assert.Single(Regex.Matches(log, "TalroLin.RotaryTable.Program - Starting Rotary Table in manual control mode"));
                Assert.Contains("Start moving to angle '20'", log);
                Assert.Contains("Start moving to angle '25'", log);
            }
            finally
            {
                // pkill -f matches the full command line, so it stops the mono-hosted table
                // program even when an assertion failed.
                Process.Start("pkill", "-f TalroLin.RotaryTable.exe").WaitForExit();
            }
        }
    }
}
