/*
 * Wraps a USB board's servo motor and quadrature encoder as one rotary table. The constructor
 * builds both devices, registers them with the board and subscribes to their events. Turning and
 * stopping are passed to the motor, and zeroing to the encoder. The encoder's position-changed
 * event and the motor's position-reached event are raised again as this table's own events, with
 * the table as sender. Angle, motion status and readiness are read live from the encoder, motor
 * and board on each access, with nothing cached here.
 */
using System;
using TalroLin.USB_Framework;
using TalroLin.USB_Framework.Devices;
using TalroLin.Utils.Settings;
using TalroLin.Utils.Settings.IniFiles;

namespace TalroLin.RotaryTable.RotaryTables.USB
{
    public class RotaryTableUSB : IRotaryTable
    {
        private UsbBoard m_UsbBoard;
        private MotorServo m_Motor;
        private EncoderQuadrature m_Encoder;

        #region Constructor

        /// <summary>
        /// The board is stored before the devices are built because InitPICHardware registers each
        /// new device on it.
        /// </summary>
        public RotaryTableUSB(UsbBoard usbBoard, byte command, int outputStartAddressEncoder, int inputStartAddressEncoder, int outputStartAddressMotor, int inputStartAddressMotor)
        {
            m_UsbBoard = usbBoard;
            InitPICHardware(command, outputStartAddressEncoder, inputStartAddressEncoder, outputStartAddressMotor, inputStartAddressMotor);
        }
        #endregion
        #region Init USB Hardware
        private void InitPICHardware(byte command, int outputStartAddressEncoder, int inputStartAddressEncoder, int outputStartAddressMotor, int inputStartAddressMotor)
        {

            // The encoder must exist before the motor, whose constructor takes it. Each device
            // gets its own section name in an INI settings manager.
            m_Encoder = new EncoderQuadrature(command, outputStartAddressEncoder, inputStartAddressEncoder);
            m_Encoder.SettingsManager = new IniSettingsManager("EncoderUSBBoard", "Setup");
            m_UsbBoard.AddUsbDeveice(m_Encoder);

            m_Motor = new MotorServo(command, outputStartAddressMotor, inputStartAddressMotor, m_Encoder);
            m_Motor.SettingsManager = new IniSettingsManager("MotorUSBBoard", "Setup");
            m_UsbBoard.AddUsbDeveice(m_Motor);

            // Subscribed only after both devices exist. The handlers below forward these events to
            // the table's public events.
            m_Encoder.PositionChanged += new EventHandler(m_Encoder_PositionChanged);
            m_Motor.PositionReached += new EventHandler(m_Motor_PositionReached);
        }
        #endregion

        #region Properties
        public MotorServo Motor
        {
            get
            {
                return m_Motor;
            }
        }

        public EncoderQuadrature Encoder
        {
            get
            {
                return m_Encoder;
            }
        }

        public double CurrentAngle
        {
            get
            {
                // Read from the encoder on every call; this class keeps no angle of its own.
                return m_Encoder.Position;
            }
        }
        #endregion
        #region Methodes
        public void SetAngleToZero()
        {

            // Zeroing goes only to the encoder, which the motor was given at construction.
            m_Encoder.ResetToZero();

        }
        public void Start(double targetAngle)
        {
            m_Motor.Start(targetAngle);
        }


        public void Stop()
        {
            m_Motor.Stop();
        }
        #endregion




        #region Actual Angle

        private void m_Encoder_PositionChanged(object sender, EventArgs e)
        {
            // The null check makes raising with no subscribers do nothing. The encoder's sender is
            // replaced by this table.
            if (ActualAngleChanged != null)
            {
                ActualAngleChanged(this, new EventArgs());
            }
        }

        public event EventHandler ActualAngleChanged;

        #endregion
        #region Reach Angle

        private void m_Motor_PositionReached(object sender, EventArgs e)
        {
            // Same forwarding pattern as ActualAngleChanged, with the motor's sender replaced by
            // this table.
            if (AngleReached != null)
            {
                AngleReached(this, new EventArgs());
            }
        }


        public event EventHandler AngleReached;

        #endregion

        #region IRotaryTable Members

        public bool IsReady
        {
            get
            {
                // Readiness only means that the board reports a device attached. The motor and
                // encoder are not consulted.
                return m_UsbBoard.isDeviceAttached;
            }
        }

        public PositioningStatusMotion Status
        {
            get
            {
                return m_Motor.StatusMotion;
            }
        }

        #endregion
    }
}
