/*
 * Simulates a rotary table with no hardware. Start works out a per-tick step from the distance to
 * the target, the PositioningTimeSec setting and the I/O update period. Each ReadWriteIO call then
 * moves the angle one step and raises ActualAngleChanged. When the angle matches the target to one
 * decimal, it stops and raises AngleReached. The angle is kept across runs in the application
 * settings: it is read in the constructor and saved when zeroing, stopping or reaching the target.
 * SettingsManager must be assigned before Start, because PositioningTimeSec reads through it.
 */
using System;

using TalroLin.Utils.Log4Net;

using TalroLin.USB_Framework.Devices;
using System.Windows.Forms;

namespace TalroLin.RotaryTable.RotaryTables.Simulation
{
    public class RotaryTableSimulation: IRotaryTable, TalroLin.Utils.Settings.ISettingsEnabled
    {
        #region members
        /// <summary>
        /// Seconds between ReadWriteIO calls; the positioning time is divided by this to get the
        /// step count.
        /// </summary>
        private double m_IOUpdateTimeSec;
        private TalroLin.Utils.Settings.ISettingsManager m_SettingsManager;
        #endregion

        #region constructor
        public RotaryTableSimulation(double ioUpdateTimeSec)
        {
            this.m_IOUpdateTimeSec = ioUpdateTimeSec;
            // Resumes from the last saved angle; writing the field directly raises no
            // ActualAngleChanged.
            m_CurrentAngle = Properties.Settings.Default.CurrentPositionSimulation;
        }
        #endregion

        #region Setting properties
        public TalroLin.Utils.Settings.ISettingsManager SettingsManager
        {
            get
            {
                return m_SettingsManager;
            }
            set
            {
                m_SettingsManager = value;
            }
        }

        #endregion
        #region properties
        private double m_CurrentAngle;
        public double CurrentAngle
        {
            get { return m_CurrentAngle; }
            private set
            {
                m_CurrentAngle = value;

                // Raised on every assignment, even when the value is unchanged.
                if (ActualAngleChanged != null)
                {
                    ActualAngleChanged(this, new EventArgs());
                }
            }
        }
        #endregion

        public void SetAngleToZero()
        {
            CurrentAngle = 0;
            Properties.Settings.Default.CurrentPositionSimulation = this.CurrentAngle;
            Properties.Settings.Default.Save();
        }

        #region methods
        double m_PositionIncrement;
        double m_TargetAngle;
        bool m_IsPositioning;

        public void Start(double targetAngle)
        {
            m_IsPositioning = true;
            // Example: from 0 to 90 with PositioningTimeSec 1.0 and a 0.1 s period gives 1.0 / 0.1
            // = 10 steps of 9 degrees; moving backward gives a negative step.
            m_PositionIncrement = (targetAngle - CurrentAngle)/(PositioningTimeSec / m_IOUpdateTimeSec);
            m_TargetAngle = targetAngle;
        }

        public void Stop()
        {
            // Halts at the current intermediate angle and saves it; AngleReached is not raised.
            m_IsPositioning = false;
            Properties.Settings.Default.CurrentPositionSimulation = this.CurrentAngle;
            Properties.Settings.Default.Save();
        }
        #endregion

        #region IRotaryTable Members

        public bool IsReady
        {
            // The simulation has no connection to wait for.
            get { return true; }
        }

        public event EventHandler ActualAngleChanged;

        public event EventHandler AngleReached;

        /// <summary>
        /// The caller must invoke this periodically, ideally every ioUpdateTimeSec seconds, because
        /// each call advances exactly one step.
        /// </summary>
        public void ReadWriteIO()
        {
            if (m_IsPositioning == true)
            {
                // The last step ends on the target, also where the increment does not divide the way.
                CurrentAngle = Math.Abs(m_TargetAngle - CurrentAngle) < Math.Abs(m_PositionIncrement) ? m_TargetAngle : CurrentAngle + m_PositionIncrement;
                // Rounding both values to one decimal absorbs floating-point drift from adding the
                // step repeatedly.
                if (Math.Round(this.CurrentAngle, 1) == Math.Round(this.m_TargetAngle, 1))
                {
                    m_IsPositioning = false;
                    Properties.Settings.Default.CurrentPositionSimulation = this.CurrentAngle;
                    Properties.Settings.Default.Save();
                    if (AngleReached != null)
                    {
                        AngleReached(this, new EventArgs());
                    }
                }
            }
        }

        public PositioningStatusMotion Status
        {
            get {
                if (m_IsPositioning == true)
                    return PositioningStatusMotion.Positioning;
                else
                    return PositioningStatusMotion.Stop; 
            }
        }
        #endregion

        #region Simulation only Properties
        public double PositioningTimeSec
        {
            get
            {
                // Falls back to 1.0 second when no value is stored.
                return SettingsManager.GetDoubleValue("PositioningTimeSec", 1.0);
            }
            set
            {
                SettingsManager.SetDoubleValue("PositioningTimeSec", value);
            }
        }
        #endregion
    }
}
