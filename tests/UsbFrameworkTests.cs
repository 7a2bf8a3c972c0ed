/*
 * Tests the USB framework against a board holding a quadrature encoder and servo motor on command
 * 0x01, and byte input and output devices on command 0x02. xUnit builds a new instance for each
 * test, so device state and event handlers never carry over between tests. The tests drive the
 * board by calling ReadWriteIO, either once or repeatedly through Cycle, then check device values,
 * events and status. The assertions expect the byte written to the output device to come back in
 * the input device on the same command.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using TalroLin.USB_Framework;
using TalroLin.USB_Framework.Devices;
using TalroLin.Utils.Settings.IniFiles;
using Xunit;

namespace TalroLin.RotaryTable.Tests
{
    /// <summary>
    /// The devices on a board as MainScreen maps them: the rotary table on command 0x01, digital IO on 0x02.
    /// </summary>
    public class UsbFrameworkTests
    {
        private UsbBoard m_Board = new UsbBoard(0x04D8, 0x003F);
        private EncoderQuadrature m_Encoder = new EncoderQuadrature(0x01, 15, 1);
        private MotorServo m_Motor;
        private DigitalInputByte m_Inputs = new DigitalInputByte(0x02, 1);
        private DigitalOutputByte m_Outputs = new DigitalOutputByte(0x02, 1);

        public UsbFrameworkTests()
        {
            // The motor is built in the constructor because it needs the encoder field. The tests
            // then read the motor's progress from m_Encoder.Position.
            m_Motor = new MotorServo(0x01, 1, 5, m_Encoder);
            m_Board.AddUsbDeveice(m_Encoder);
            m_Board.AddUsbDeveice(m_Motor);
            m_Board.AddUsbDeveice(m_Inputs);
            m_Board.AddUsbDeveice(m_Outputs);
        }

        /// <summary>
        /// Calls ReadWriteIO every 5 ms until done() holds or the time runs out. It evaluates
        /// done() once more at the end, so a condition met on the last pass still counts.
        /// </summary>
        private bool Cycle(Func<bool> done, int milliseconds = 5000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < milliseconds)
            {
                m_Board.ReadWriteIO();
                System.Threading.Thread.Sleep(5);
            }
            return done();
        }

        [Fact]
        public void OneReadWriteIOServesEveryCommandAndRemovingTheLastDeviceDropsItsCommand()
        {
            m_Outputs.Byte = 0x05;
            m_Motor.Start(10);
            // A single exchange is enough for both commands: the input byte mirrors 0x05 and the
            // motor reports Positioning.
            m_Board.ReadWriteIO();
            Assert.Equal(0x05, m_Inputs.Byte);
            Assert.Equal(PositioningStatusUSB.Positioning, m_Motor.StatusUSB);

            // Removing both devices on command 0x02 leaves none on it. The unchanged input of 0x05
            // after writing 0x07 shows that the command is no longer exchanged.
            m_Board.RemoveUsbDeveice(m_Inputs);
            m_Board.RemoveUsbDeveice(m_Outputs);
            m_Outputs.Byte = 0x07;
            m_Board.ReadWriteIO();
            Assert.Equal(0x05, m_Inputs.Byte);

            // The board's debug text is expected to contain the raw encoder count, which is the
            // scaled position unscaled and then rounded.
            Assert.Contains("count " + Math.Round(m_Encoder.Unscale(m_Encoder.Position)), m_Board.collectDebug());
        }

        [Fact]
        public void DigitalInputsRaiseOneEventPerChangedBitThenByteChanged()
        {
            List<string> events = new List<string>();
            m_Inputs.Bit0Changed += (s, e) => events.Add("Bit0");
            m_Inputs.Bit1Changed += (s, e) => events.Add("Bit1");
            m_Inputs.Bit7Changed += (s, e) => events.Add("Bit7");
            m_Inputs.ByteChanged += (s, e) => events.Add("Byte");
            int outputEvents = 0;
            m_Outputs.Bit0Changed += (s, e) => outputEvents++;
            m_Outputs.Bit7Changed += (s, e) => outputEvents++;

            // Setting Bit0 and Bit7 gives 0x81. Each setter raises its own output event, and the
            // input events follow during the exchange, in bit order and then Byte.
            m_Outputs.Bit0 = true;
            m_Outputs.Bit7 = true;
            m_Board.ReadWriteIO();
            Assert.Equal(new[] { "Bit0", "Bit7", "Byte" }, events);
            Assert.Equal(2, outputEvents);
            Assert.Equal(0x81, m_Inputs.Byte);
            Assert.True(m_Inputs.Bit7);

            // A second exchange with unchanged data must raise no further input events.
            m_Board.ReadWriteIO();
            Assert.Equal(3, events.Count);

            m_Outputs.Byte = 0x06;
            // The bit setter keeps the other bits: 0x06 with bit 0 set is 0x07.
            m_Outputs.Bit0 = true;
            Assert.Equal(0x07, m_Outputs.Byte);
        }

        /// <summary>
        /// The test expects the 10-unit backward move to finish without ever reaching
        /// ConstantSpeed, and the 90-unit move to reach it.
        /// </summary>
        [Theory]
        [InlineData(-10, false)]
        [InlineData(90, true)]
        public void MotorReachesTheTargetWithOrWithoutFullSpeed(double target, bool fullSpeed)
        {
            m_Motor.Speed = 100;
            m_Motor.AccSpeed = 400;
            m_Motor.DeccSpeed = 400;
            // A section named after the target keeps the encoder settings of the two cases apart
            // in UsbTest.
            m_Encoder.SettingsManager = new IniSettingsManager("Encoder" + target, "UsbTest");
            m_Encoder.ScalefactorA = 1;
            m_Encoder.ScalefactorB = 100;
            bool reached = false, constantSpeed = false;
            int pTermSign = 0;
            m_Motor.PositionReached += (s, e) => reached = true;
            // The |= keeps the flag true once ConstantSpeed has been seen, even after the motion
            // goes back to Idle.
            m_Motor.StatusMotionChanged += (s, e) => constantSpeed |= m_Motor.StatusMotion == PositioningStatusMotion.ConstantSpeed;

            m_Motor.Start(target);
            Assert.True(Cycle(() =>
            {
                // Records the sign of the first nonzero P term, which is expected to point the
                // same way as the target.
                pTermSign = pTermSign != 0 ? pTermSign : Math.Sign(m_Motor.PTermPIDController);
                return reached;
            }));

            // The check uses exact equality, so the encoder must end exactly on the target.
            Assert.Equal(target, m_Encoder.Position);
            Assert.Equal(fullSpeed, constantSpeed);
            Assert.Equal(Math.Sign(target), pTermSign);
            Assert.Equal(PositioningStatusMotion.Idle, m_Motor.StatusMotion);
        }

        [Fact]
        public void StopEndsAMoveWithoutPositionReachedAndResetToZeroZeroes()
        {
            bool reached = false;
            m_Motor.PositionReached += (s, e) => reached = true;
            // Ten turns: at full speed for over 214 s, more ticks than an Int32 holds.
            m_Motor.Start(3600);
            // Waits until the motor has visibly moved before stopping it.
            Assert.True(Cycle(() => m_Encoder.Position > 0.01));

            m_Motor.Stop();
            Assert.True(Cycle(() => m_Motor.StatusUSB == PositioningStatusUSB.Stopped));
            double stoppedAt = m_Encoder.Position;
            // Keeps exchanging for 200 ms with the result ignored, to show that the position does
            // not drift and PositionReached stays silent after Stop.
            Cycle(() => false, 200);
            Assert.False(reached);
            Assert.Equal(stoppedAt, m_Encoder.Position);
            Assert.True(stoppedAt < 3600);

            m_Encoder.ResetToZero();
            // The reset is awaited through Cycle because it shows up in the position only after
            // board exchanges.
            Assert.True(Cycle(() => m_Encoder.Position == 0));
        }

        [Fact]
        public void PwmLimitsAreClampedToPercent()
        {
            // A settings manager is assigned before the limits are set, and the assertions expect
            // the values clamped to the 0–100 range.
            m_Motor.SettingsManager = new IniSettingsManager("Motor", "UsbTest");
            m_Motor.MaximumPWMPower = 150;
            m_Motor.MinimumPWMPower = -5;
            Assert.Equal(100, m_Motor.MaximumPWMPower);
            Assert.Equal(0, m_Motor.MinimumPWMPower);
        }

        [Fact]
        public void DevicesRefuseTheDebugCommandAndAddressZero()
        {
            // Command 0x10 is refused with ApplicationException. Address 0 is refused with
            // ArgumentOutOfRangeException on both input and output devices.
            Assert.Throws<ApplicationException>(() => new DigitalInputByte(0x10, 1));
            Assert.Throws<ArgumentOutOfRangeException>(() => new DigitalInputByte(0x02, 0));
            Assert.Throws<ArgumentOutOfRangeException>(() => new DigitalOutputByte(0x02, 0));
        }
    }
}
