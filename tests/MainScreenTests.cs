/*
 * Runs MainScreen against the shared RotaryTableController instance and the stub USB board, with
 * settings in Setup.ini and commands in the command file of the application folder. Each test
 * opens the screen and drives it by clicking its controls or writing that file. It then waits on
 * TestSupport.Pump until the controller shows the expected result. Dispose closes the screen,
 * whose FormClosed removes both tables from the controller again, and deletes the command file.
 * Tests that move the table end with Zero, so the next one starts at angle 0.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TalroLin.RotaryTable.Graphics;
using TalroLin.RotaryTable.RotaryTables;
using TalroLin.RotaryTable.RotaryTables.Simulation;
using TalroLin.USB_Framework.Devices;
using TalroLin.Utils.Settings.IniFiles;
using Xunit;

namespace TalroLin.RotaryTable.Tests
{
    /// <summary>
    /// MainScreen as Program creates it, driven through its controls and the command file.
    /// </summary>
    public class MainScreenTests : IDisposable
    {
        private static readonly string CommandFile = Path.Combine(TestSupport.AppFolder, "RotaryTableNextPosition.txt");
        private MainScreen m_Screen;
        private int m_AnglesReached;

        /// <summary>
        /// Settings are written before the screen is built, so every test starts on the simulated
        /// table with a 0.5 s move and the same USB motor speeds.
        /// </summary>
        private void Open(bool remoteControl = false)
        {
            new IniSettingsManager("Rotary Table", "Setup").SetIntValue("RotaryTableType", (int)RotaryTableType.Simulation_Table);
            new IniSettingsManager("RotaryTableSimulation", "Setup").SetDoubleValue("PositioningTimeSec", 0.5);
            IniSettingsManager motor = new IniSettingsManager("MotorUSBBoard", "Setup");
            motor.SetDoubleValue("Speed", 900);
            motor.SetDoubleValue("AccSpeed", 1800);
            motor.SetDoubleValue("DeccSpeed", 1800);
            m_Screen = remoteControl ? new MainScreen(true) : new MainScreen();
            m_Screen.Show();
            // m_AnglesReached counts every AngleReached event from here on; Go compares against
            // it.
            RotaryTableController.Instance.AngleReached += Instance_AngleReached;
        }

        private void Instance_AngleReached(object sender, EventArgs e)
        {
            m_AnglesReached++;
        }

        public void Dispose()
        {
            RotaryTableController.Instance.AngleReached -= Instance_AngleReached;
            m_Screen.Close();
            File.Delete(CommandFile);
        }

        private T Find<T>(string name) where T : Control
        {
            return TestSupport.Find<T>(m_Screen, name);
        }

        private void Choose(RotaryTableType type)
        {
            Find<ComboBox>("comboBoxRotaryTable").SelectedItem = type;
        }

        /// <summary>
        /// Waits for one more AngleReached than before the click, so an event from an earlier move
        /// does not count; the assertion requires Pump to report the condition met.
        /// </summary>
        private void Go(double angle)
        {
            int reached = m_AnglesReached;
            Find<NumericUpDown>("numericUpDownAngle").Value = (decimal)angle;
            Find<Button>("buttonGo").PerformClick();
            Assert.True(TestSupport.Pump(() => m_AnglesReached > reached));
        }

        private void Zero()
        {
            Find<Button>("buttonZero").PerformClick();
            Assert.True(TestSupport.Pump(() => RotaryTableController.Instance.CurrentAngle == 0));
        }

        private Label DialLabel(string endsWith)
        {
            // Single throws unless exactly one dial label ends with the given text.
            return Find<RotaryTableGraphic>("rotaryTableGraphic").Controls.OfType<Label>().Single(l => l.Text.EndsWith(endsWith));
        }

        [Fact]
        public void SimulatedTableTurnsInStepsToEachAngleAndKeepsIt()
        {
            Open();
            Zero();
            int steps = 0;
            EventHandler counter = (s, e) => steps++;
            RotaryTableController.Instance.ActualAngleChanged += counter;
            Go(90);
            RotaryTableController.Instance.ActualAngleChanged -= counter;

            // PositioningTimeSec 0.5 over the 0.1 passed to RotaryTableSimulation gives five
            // ActualAngleChanged events for the 90° move.
            Assert.Equal(5, steps);
            Assert.Equal(90, RotaryTableController.Instance.CurrentAngle, 6);
            m_Screen.Refresh();
            Assert.NotNull(DialLabel("90°"));

            // 4.5 steps a move: the last step is cut short at the target.
            new IniSettingsManager("RotaryTableSimulation", "Setup").SetDoubleValue("PositioningTimeSec", 0.45);
            Go(-30);
            Assert.Equal(-30, RotaryTableController.Instance.CurrentAngle, 6);
            // A fresh simulation reads the same -30, so the reached angle outlasts the instance.
            Assert.Equal(-30, new RotaryTableSimulation(0.1).CurrentAngle, 6);
            Assert.Contains("Angle reached:-30", TestSupport.Log());
            Zero();
        }

        [Fact]
        public void StopLeavesTheSimulatedTableShortOfItsTarget()
        {
            Open();
            Zero();
            Find<NumericUpDown>("numericUpDownAngle").Value = 90;
            Find<Button>("buttonGo").PerformClick();
            Assert.True(TestSupport.Pump(() => RotaryTableController.Instance.CurrentAngle > 0));
            Find<Button>("buttonStop").PerformClick();
            // Waits 700 ms, longer than the 0.5 s move, so a finish that Stop failed to prevent
            // would show here.
            TestSupport.Pump(() => false, 700);

            Assert.Equal(0, m_AnglesReached);
            Assert.InRange(RotaryTableController.Instance.CurrentAngle, 1, 89);
            Assert.Equal(PositioningStatusMotion.Stop, RotaryTableController.Instance.Status);
            Zero();
        }

        [Fact]
        public void TableChoiceIsStoredAndTheDialFollowsAChangeByAnotherWriter()
        {
            Open();
            Choose(RotaryTableType.USB_Table);
            // The choice is read back through a separate manager, so it must already be on disk.
            Assert.Equal((int)RotaryTableType.USB_Table, new IniSettingsManager("Rotary Table", "Setup").GetIntValue("RotaryTableType", 0));
            Assert.NotNull(DialLabel("USB_Table"));

            // Written by another manager, as by another program; no control is touched, so the
            // dial must follow the file alone.
            new IniSettingsManager("Rotary Table", "Setup").SetIntValue("RotaryTableType", (int)RotaryTableType.Simulation_Table);
            Assert.True(TestSupport.Pump(() => DialLabel("Table").Text == "Simulation_Table"));
        }

        [Fact]
        public void CommandFileIsCarriedOutAndDeletedAndOneWithoutAnAngleIsDropped()
        {
            Open();
            Zero();
            // Written in the current culture because CheckCommandFile parses with it; the file is
            // deleted only once the angle is reached.
            File.WriteAllText(CommandFile, 45.5.ToString(CultureInfo.CurrentCulture));
            Assert.True(TestSupport.Pump(() => !File.Exists(CommandFile)));
            Assert.Equal(45.5, RotaryTableController.Instance.CurrentAngle, 6);

            File.WriteAllText(CommandFile, "abc");
            Assert.True(TestSupport.Pump(() => !File.Exists(CommandFile)));
            // The bad file is deleted at once; this wait shows that no move starts from it.
            TestSupport.Pump(() => false, 300);
            Assert.Equal(45.5, RotaryTableController.Instance.CurrentAngle, 6);
            Assert.Contains("Command file holds no angle: 'abc'", TestSupport.Log());
            Zero();
        }

        [Fact]
        public void UsbTableReachesTheAngleOnTheBoardAndZeroes()
        {
            Open();
            Choose(RotaryTableType.USB_Table);
            Zero();
            Go(90);
            // Checked to two places only, not six as for the simulated table.
            Assert.Equal(90, RotaryTableController.Instance.CurrentAngle, 2);
            // The label is rewritten on each IO tick, so it is polled until the board reports
            // idle.
            Assert.True(TestSupport.Pump(() => Find<Label>("labelStatus").Text == "Ready: True   Status: Idle"));
            Zero();
        }

        [Fact]
        public void IOWindowShowsTheOutputOnTheLoopedBackInput()
        {
            Open();
            Find<Button>("buttonIO").PerformClick();
            Form io = Application.OpenForms.OfType<RotaryTables.USB.FormIO>().Single();
            // The stub board returns the output byte as the input byte, so output 1 must appear on
            // input 1 and nothing on input 2.
            TestSupport.Find<CheckBox>(io, "checkBoxOutput1").Checked = true;
            Assert.True(TestSupport.Pump(() => TestSupport.Find<CheckBox>(io, "checkBoxInput1").Checked));
            Assert.False(TestSupport.Find<CheckBox>(io, "checkBoxInput2").Checked);
            io.Close();
        }

        [Fact]
        public void RemoteControlModeLeavesOnlyStopButCarriesOutTheCommandFile()
        {
            Open(true);
            Assert.Contains("remote control", m_Screen.Text);
            Assert.False(Find<Button>("buttonGo").Enabled);
            Assert.False(Find<Button>("buttonZero").Enabled);
            Assert.True(Find<Button>("buttonStop").Enabled);

            // Any reachable target works; ten degrees past the current angle makes sure a move
            // takes place.
            double target = RotaryTableController.Instance.CurrentAngle + 10;
            File.WriteAllText(CommandFile, target.ToString(CultureInfo.CurrentCulture));
            Assert.True(TestSupport.Pump(() => !File.Exists(CommandFile)));
            Assert.Equal(target, RotaryTableController.Instance.CurrentAngle, 6);
        }
    }
}
