/*
 * Reads a rotation angle from the first command-line argument and runs the remote-controller form
 * with it, or logs and exits when no argument is given. Any exception thrown during startup or
 * while the form runs is logged with its details, shown in two message boxes, and then rethrown.
 */
using System;
using System.Windows.Forms;
using TalroLin.Utils.Log4Net;
using System.Diagnostics;
using System.IO;

namespace RotaryTableRemoteControl
{
    static class Program
    {
        static ILogService logService;
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Created before the try block, so the catch handler can log through it.
            logService = new FileLogService(typeof(Program));
            
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                string[] commandLineParameters = Environment.GetCommandLineArgs();

                //check command line parameters
                if (commandLineParameters.Length > 1)
                {
                    logService.Info("Starting Rotary Table remote controller...");
                    // Index 1 is used because element 0 holds the program's own path. Parsing
                    // follows the current culture, and text that isn't numeric throws into the
                    // catch below.
                    double angle = Convert.ToDouble(commandLineParameters[1]);
                    logService.Debug("Started with command line parameter:" + angle.ToString());

                    // Blocks until the form closes.
                    Application.Run(new RotaryTableRemoteController(angle));
                }
                else
                {
                    logService.Info("Remote controller started without command line parameter. Application will exit...");
                }

            }
            catch (Exception ex)
            {
                StringWriter sw = new StringWriter();
                sw.WriteLine("Message: " + ex.Message);
                sw.WriteLine("Source: " + ex.Source);
                sw.WriteLine("StackTrace: " + ex.StackTrace);
                sw.WriteLine("TargetSite: " + ex.TargetSite.ToString());

                logService.Error(sw.ToString());

                MessageBox.Show("An unexpected error occured, causing Rotary Table to shut down. Please check 'RotaryTable.log' under the installation directory for more detailed information",
                                "Error"
                                , MessageBoxButtons.OK
                                , MessageBoxIcon.Hand);

                MessageBox.Show(sw.ToString()
                                , "Error Detail"
                                , MessageBoxButtons.OK
                                , MessageBoxIcon.Hand);

                // Rethrown after the dialogs, so the error still ends the process.
                throw ex;
            }
        }
        
        

    }
}
