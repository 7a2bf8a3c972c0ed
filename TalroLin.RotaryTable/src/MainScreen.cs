/*
 * The main window. Before the controls are built it creates the simulated table and the USB board
 * with its rotary table and digital IO, and registers both tables with the shared controller. A
 * timer runs the IO cycle, shows the controller's status and carries out the remote controller's
 * command file. In remote control mode only Stop is left to the user.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using TalroLin.RotaryTable.RotaryTables;
using TalroLin.RotaryTable.RotaryTables.Simulation;
using TalroLin.RotaryTable.RotaryTables.USB;
using TalroLin.USB_Framework;
using TalroLin.USB_Framework.Devices;
using TalroLin.Utils.Log4Net;
using TalroLin.Utils.Settings.IniFiles;

namespace TalroLin.RotaryTable
{
    public partial class MainScreen : Form
    {
        private const int VID = 0x04D8;
        private const int PID = 0x003F;
        private const string COMMAND_FILE_NAME = "RotaryTableNextPosition.txt";

        private ILogService m_LogService;
        private RotaryTableSimulation m_SimulationTable;
        private UsbBoard m_UsbBoard;
        private DigitalInputByte m_Inputs;
        private DigitalOutputByte m_Outputs;
        private string m_PathCommandFile;
        private bool m_RemoteMovePending;

        public MainScreen() : this(false)
        {
        }

        public MainScreen(bool remoteControl)
        {
            m_LogService = new FileLogService(typeof(MainScreen));
            m_PathCommandFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, COMMAND_FILE_NAME);

            // The tables are registered first: the dial reads the selected table when it is built.
            m_SimulationTable = new RotaryTableSimulation(0.1);
            m_SimulationTable.SettingsManager = new IniSettingsManager("RotaryTableSimulation", "Setup");
            RotaryTableController.Instance.AddRotaryTable(RotaryTableType.Simulation_Table, m_SimulationTable);

            m_UsbBoard = new UsbBoard(VID, PID);
            RotaryTableController.Instance.AddRotaryTable(RotaryTableType.USB_Table, new RotaryTableUSB(m_UsbBoard, 0x01, 15, 1, 1, 5));
            m_Inputs = new DigitalInputByte(0x02, 1);
            m_Outputs = new DigitalOutputByte(0x02, 1);
            m_UsbBoard.AddUsbDeveice(m_Inputs);
            m_UsbBoard.AddUsbDeveice(m_Outputs);
            RotaryTableController.Instance.AngleReached += new EventHandler(Instance_AngleReached);

            InitializeComponent();

            comboBoxRotaryTable.DataSource = RotaryTableController.Instance.AvailableRotaryTables;
            comboBoxRotaryTable.SelectedItem = RotaryTableController.Instance.SelectedRotaryTableType;
            comboBoxRotaryTable.SelectedIndexChanged += new EventHandler(comboBoxRotaryTable_SelectedIndexChanged);

            if (remoteControl)
            {
                this.Text += " - remote control";
                comboBoxRotaryTable.Enabled = false;
                numericUpDownAngle.Enabled = false;
                buttonGo.Enabled = false;
                buttonZero.Enabled = false;
            }
            timerIO.Start();
        }

        private void timerIO_Tick(object sender, EventArgs e)
        {
            m_SimulationTable.ReadWriteIO();
            if (m_UsbBoard.isDeviceAttached)
            {
                m_UsbBoard.ReadWriteIO();
            }
            labelStatus.Text = "Ready: " + RotaryTableController.Instance.IsReady + "   Status: " + RotaryTableController.Instance.Status;
            CheckCommandFile();
        }

        /// <summary>
        /// The remote controller writes the angle in the current culture and waits until the file
        /// is deleted, which happens once the angle is reached.
        /// </summary>
        private void CheckCommandFile()
        {
            if (m_RemoteMovePending || !File.Exists(m_PathCommandFile))
            {
                return;
            }
            string text = File.ReadAllText(m_PathCommandFile);
            double angle;
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out angle))
            {
                m_RemoteMovePending = true;
                RotaryTableController.Instance.GotoAngle(angle);
            }
            else
            {
                m_LogService.Error("Command file holds no angle: '" + text + "'");
                File.Delete(m_PathCommandFile);
            }
        }

        private void Instance_AngleReached(object sender, EventArgs e)
        {
            if (m_RemoteMovePending)
            {
                m_RemoteMovePending = false;
                File.Delete(m_PathCommandFile);
            }
        }

        private void comboBoxRotaryTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            RotaryTableController.Instance.SelectedRotaryTableType = (RotaryTableType)comboBoxRotaryTable.SelectedItem;
        }

        private void buttonGo_Click(object sender, EventArgs e)
        {
            RotaryTableController.Instance.GotoAngle((double)numericUpDownAngle.Value);
        }

        private void buttonStop_Click(object sender, EventArgs e)
        {
            RotaryTableController.Instance.Stop();
        }

        private void buttonZero_Click(object sender, EventArgs e)
        {
            RotaryTableController.Instance.SetAngleToZero();
        }

        private void buttonIO_Click(object sender, EventArgs e)
        {
            new FormIO(m_Inputs, m_Outputs).Show();
        }

        /// <summary>
        /// The tables belong to this window, so they leave the shared controller with it.
        /// </summary>
        private void MainScreen_FormClosed(object sender, FormClosedEventArgs e)
        {
            timerIO.Stop();
            RotaryTableController.Instance.AngleReached -= new EventHandler(Instance_AngleReached);
            RotaryTableController.Instance.RemoveRotaryTable(RotaryTableType.Simulation_Table);
            RotaryTableController.Instance.RemoveRotaryTable(RotaryTableType.USB_Table);
        }
    }
}
