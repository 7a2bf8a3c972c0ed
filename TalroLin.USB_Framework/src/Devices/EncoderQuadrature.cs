/*
 * Turns a 4-byte signed count from the device into a scaled position and derives a speed from it.
 * It also uses a one-byte output as a zero-reset request. AfterInputBufferUpdated multiplies the
 * count by ScalefactorA / ScalefactorB. It sets Position and then computes ActualSpeed from the
 * position change over the wall-clock time since the previous update. The scale factors and
 * position unit are stored in the settings manager when one is set, and in private fields
 * otherwise. ResetToZero sets the output byte to 0x01, and the Position setter clears it once a
 * position of exactly zero is read.
 */
using System;
using TalroLin.Utils.Settings;

namespace TalroLin.USB_Framework.Devices
{
    public class EncoderQuadrature : UsbDeveice, IEncoder, ISettingsEnabled
    {
        /// <summary>
        /// Time of the previous update; it starts at construction, so the first speed is measured
        /// over the time since the object was created.
        /// </summary>
        private DateTime m_TimePreviousEncUpdate;
        private ISettingsManager m_SettingsManager;
        private string m_UnitPosition;
        private double m_ScalefactorA;
        private double m_ScalefactorB;
        private double m_Previous_Position;
        private double m_Position;
        private double m_ActualSpeed;

        public EncoderQuadrature(byte command, int outputStartAddress, int inputStartAddress)
            : base(command, inputStartAddress, 4, outputStartAddress, 1)
        {
            m_TimePreviousEncUpdate = DateTime.Now;
            m_Previous_Position = 0;
            // With these defaults, a count of 482217 gives a position of 1000.
            m_ScalefactorA = 1000;
            m_ScalefactorB = 482217;
        }

        public ISettingsManager SettingsManager
        {
            get { return m_SettingsManager; }
            set { m_SettingsManager = value; }
        }

        public string UnitPosition
        {
            // With a settings manager, the default is "°"; without one, the field is returned,
            // which stays null until a value is assigned.
            get { if (SettingsManager != null) { return SettingsManager.GetStringValue("UnitPosition", "°"); } else { return m_UnitPosition; } }
            set { if (SettingsManager != null) { SettingsManager.SetStringValue("UnitPosition", value); } else { m_UnitPosition = value; } }
        }
        public string UnitSpeed { get { return UnitPosition + "/s"; } }
        public double ScalefactorA
        {
            // The field is only the fallback default here; while a settings manager is set, the
            // setter writes to the manager and leaves the field unchanged.
            get { if (SettingsManager != null) { return SettingsManager.GetDoubleValue("ScalefactorA", m_ScalefactorA); } else { return m_ScalefactorA; } }
            set { if (SettingsManager != null) { SettingsManager.SetDoubleValue("ScalefactorA", value); } else { m_ScalefactorA = value; } }
        }
        
        public double ScalefactorB
        {
            get { if (SettingsManager != null) { return SettingsManager.GetDoubleValue("ScalefactorB", m_ScalefactorB); } else { return m_ScalefactorB; } }
            set { if (SettingsManager != null) { SettingsManager.SetDoubleValue("ScalefactorB", value); } else { m_ScalefactorB = value; } }
        }
        
        public double Position
        {
            get { return m_Position; }
            // The old position is saved on every update, even when the value is unchanged, so the
            // speed always compares against the previous reading; the event fires only on a real
            // change.
            private set { m_Previous_Position = m_Position; if (m_Position != value) { m_Position = value; if (PositionChanged != null) { PositionChanged(this, new EventArgs()); } };
                // A reset request set by ResetToZero stays active until the encoder reports
                // exactly zero.
                if (value == 0 && Outputbuffer[0] == 0x01) { Outputbuffer[0] = 0x00; }
            }
        }
        public double ActualSpeed
        {
            get { return m_ActualSpeed; }
            set { if (m_ActualSpeed != value) { m_ActualSpeed = value; if (ActualSpeedChanged != null) { ActualSpeedChanged(this, new EventArgs()); } }; }
        }
        public double Unscale(double ScaledPosition)
        {
            // This is the inverse of the scaling in AfterInputBufferUpdated: with the defaults, a
            // position of 1000 gives 482217 counts.
            return ScaledPosition * ScalefactorB / ScalefactorA;
        }
        public void ResetToZero()
        {
            Outputbuffer[0] = 0x01;
        }
        public event EventHandler PositionChanged;
        public event EventHandler ActualSpeedChanged;

        internal override void BeforeOutputbufferUpdated(object sender, EventArgs e){}

        internal override void AfterInputBufferUpdated(object sender, EventArgs e)
        {
            // BitConverter reads the four bytes in the machine's byte order; with the defaults, a
            // count of 964434 gives 2000.
            Position = BitConverter.ToInt32(Inputbuffer, 0) * ScalefactorA / ScalefactorB;
            TimeSpan TimeSinceLastEncUpdate = DateTime.Now - m_TimePreviousEncUpdate;
            // When no time has passed, the speed is skipped rather than divided by zero, and
            // ActualSpeed keeps its last value.
            if (TimeSinceLastEncUpdate.TotalSeconds != 0)
            {
                // For example, a move from 10 to 20 over 0.5 s gives a speed of 20 per second.
                ActualSpeed = (Position - m_Previous_Position) / TimeSinceLastEncUpdate.TotalSeconds;
            }
            m_TimePreviousEncUpdate = DateTime.Now;

        }

    }
}
