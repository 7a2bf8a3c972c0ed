/*
 * Starts the Windows Forms application. On the first run after an install it pulls user settings
 * forward from a previous version and flags them as upgraded. It then runs the main screen, in
 * remote control mode when any command-line argument is present. An exception that escapes is
 * logged, shown in two message boxes and then thrown again.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace TalroLin.RotaryTable
{
    static class Program
    {
        /// <summary>
        /// Created first in Main so that the catch block can always write to it.
        /// </summary>
        private static TalroLin.Utils.Log4Net.ILogService logService;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            logService = new TalroLin.Utils.Log4Net.FileLogService(typeof(Program));

            try
            {
                //
                // Properties.Settings.Default.Upgraded is set to False after a new installation.
                //
                if (Properties.Settings.Default.Upgraded == false)
                {
                    //
                    // Get the user settings from the previous version of the application
                    //
                    Properties.Settings.Default.Upgrade();

                    // Setting the flag and saving it makes the upgrade run once; later starts skip
                    // the block.
                    Properties.Settings.Default.Upgraded = true;
                    Properties.Settings.Default.Save();
                }

                // Both calls must come before Application.Run creates the first window, or the
                // text rendering call throws.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // Element 0 is the executable path, so a length above 1 means at least one real
                // argument; the argument's value is never examined.
                string[] cmdLine = Environment.GetCommandLineArgs();
                if (cmdLine.Length > 1)
                {
                    logService.Info("Starting Rotary Table in remote control mode...");
                    Application.Run(new MainScreen(true));
                }
                else
                {
                    logService.Info("Starting Rotary Table in manual control mode...");
                    Application.Run(new MainScreen());
                }

            }
            catch (Exception ex)
            {
                // The details are built once so the log file and the detail box show the same
                // text.
                System.IO.StringWriter s = new System.IO.StringWriter();
                s.WriteLine("Message: " + ex.Message);
                s.WriteLine("Source: " + ex.Source);
                s.WriteLine("StackTrace: " + ex.StackTrace);
                s.WriteLine("TargetSite: " + ex.TargetSite.ToString());
                logService.Error(s.ToString());

                MessageBox.Show("An unexpected error occured, causing Rotary Table to shut down. Please " +
                    "check 'RotaryTable.log' under the installation directory for more detailed information", 
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                
                MessageBox.Show(s.ToString(), "Error Detail", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                // Throwing again after reporting lets the exception still end the process.
                throw ex;
            }
        }

    }
}
