using System;
using System.Windows.Forms;
using TalroLin.Utils.Log4Net;
using System.Diagnostics;
using System.IO;

namespace RotaryTableRemoteControl
{
    public partial class RotaryTableRemoteController : Form
    {
        
        private const string COMMAND_FILE_NAME = "RotaryTableNextPosition.txt";
        private const string ROTARY_TABLE_EXE_NAME = "TalroLin.RotaryTable.exe";
        private const string PROCESS_NAME = "TalroLin.RotaryTable";

        private static ILogService logService;

        private string mPathCommandFile;
        private string mPathRotaryTableExe;
        private double mAngle;
                

        private Process mRotaryTableProcess;

        public RotaryTableRemoteController(double angle)
        {
            logService = new FileLogService(typeof(RotaryTableRemoteController));
            
            InitializeComponent();

            // Both paths are built from the working directory, not from the helper's own location.
            // The helper therefore has to be started from the folder holding the exe.
            mPathCommandFile = Path.Combine( Environment.CurrentDirectory ,COMMAND_FILE_NAME);
            mPathRotaryTableExe = Path.Combine(Environment.CurrentDirectory, ROTARY_TABLE_EXE_NAME);
            mAngle = angle;

            labelCommandLineParameters.Text = "Remote controller started with command line parameters " + angle.ToString();


            //check if the rotary table software is already running.
            
            if (!this.RotaryTableSoftwareStarted)
            {
                this.StartRotaryTableSoftware();                
            }
            
            // The file is written after the positioning program may have been started. Its
            // deletion is the only signal that positioning is finished. The angle is written with
            // the current culture, so 12.5 may appear as "12,5".
            File.WriteAllText(mPathCommandFile, angle.ToString());
            
            // The designer sets no Interval, so the Windows Forms default of 100 ms applies.
            timerCheckPositioningFinished.Start();

        }

        /// <summary>
        /// return true when the rotary table positioning sofware has been started already.
        /// </summary>
        private bool RotaryTableSoftwareStarted
        {
            get
            {
                bool exists = false;
                // Processes are compared by name without ".exe", using an exact, case-sensitive
                // match.
                foreach (Process p in Process.GetProcesses())
                {
                    if (p.ProcessName.Equals(PROCESS_NAME) || IsRotaryTableUnderMono(p))
                    {
                        exists = true;
                    }
                }
                return exists;
            }
        }

        /// <summary>
        /// Under Mono a program's process bears the runtime's name (mono-sgen), and its command
        /// line names the program.
        /// </summary>
        private static bool IsRotaryTableUnderMono(Process p)
        {
            string commandLine = "/proc/" + p.Id + "/cmdline";
            return p.ProcessName.StartsWith("mono") && File.Exists(commandLine) && File.ReadAllText(commandLine).Contains(ROTARY_TABLE_EXE_NAME);
        }

        /// <summary>
        /// start rotary table software
        /// </summary>
        private void StartRotaryTableSoftware()
        {
            ProcessStartInfo info = new ProcessStartInfo();
            info.Arguments = "";
            info.FileName = mPathRotaryTableExe;
            info.WindowStyle = ProcessWindowStyle.Normal;
            logService.Info("Starting rotary table software at path: " + mPathRotaryTableExe);
            if (File.Exists(mPathRotaryTableExe))
            {
                this.mRotaryTableProcess = Process.Start(info);
            }
            else
            {
                // A missing exe is logged. The command file is still written, and the helper closes
                // at its first check, as no program in this folder will delete the file.
                logService.Error("Path does not exists: " + mPathRotaryTableExe);
            }
            return;
        }

        

        private void timerCheckPositioningFinished_Tick(object sender, EventArgs e)
        {
            //If the command file does not exists anymore, this means the positioning is finished and we need to stop.
            //The same holds when the rotary table software is not in this folder to carry it out.
            //otherwise, do nothing.
            if (!File.Exists(mPathCommandFile) || !File.Exists(mPathRotaryTableExe))
            {
                // Closing the only form ends Application.Run in Main.
                this.Close();
            }
        }
    }
}
