/*
 * Stand-in for the USB generic HID communication library and for the board behind it, which these
 * machines lack. It simulates an attached board that answers each written 65-byte report in the
 * next read. Report byte 0 is the report id, byte 1 the command, and a device's address a is
 * report byte a + 1.
 *   0x01 rotary table: out 1 motor command, 2..5 target count, 6..9 setpoint count, 10..12 P/I/D,
 *        13 max PWM, 14 min PWM, 15 encoder reset request;
 *        in 1..4 encoder count, 5 servo status, 6 echoed motor command, 7 power, 8 P term, 9 I term.
 *   0x02 digital IO: out 1 output byte; in 1 input byte, wired back to the outputs (a loopback plug).
 *   0x10 debug: byte 1 the length of an ASCII text from byte 2 telling the board's state.
 */
using System;
using System.Text;

namespace usbGenericHidCommunications
{
    public class usbGenericHidCommunication
    {
        private const byte MOTOR_START = 0x01;
        private const byte MOTOR_STOP = 0x02;
        private const byte STATUS_POSITIONING = 0x01;
        private const byte STATUS_STOPPED = 0x02;
        private const byte STATUS_POSITION_REACHED = 0x04;

        private byte[] m_Reply = new byte[65];
        private int m_Count;
        private byte m_Status;
        private int m_ErrorSum;

        public usbGenericHidCommunication(int vid, int pid)
        {
        }

        public bool isDeviceAttached
        {
            get { return true; }
        }

        public bool writeRawReportToDevice(byte[] report)
        {
            m_Reply = new byte[65];
            m_Reply[1] = report[1];
            if (report[1] == 0x01)
            {
                RotaryTable(report);
            }
            else if (report[1] == 0x02)
            {
                m_Reply[2] = report[2];
            }
            else if (report[1] == 0x10)
            {
                byte[] text = Encoding.ASCII.GetBytes("count " + m_Count + " status " + m_Status);
                m_Reply[1] = (byte)text.Length;
                Array.Copy(text, 0, m_Reply, 2, text.Length);
            }
            return true;
        }

        public bool readSingleReportFromDevice(ref byte[] report)
        {
            Array.Copy(m_Reply, report, m_Reply.Length);
            return true;
        }

        /// <summary>
        /// The servo follows the setpoint of each report while positioning, with a P/I controller
        /// on the distance it still had to go.
        /// </summary>
        private void RotaryTable(byte[] report)
        {
            if (report[16] == 0x01) { m_Count = 0; }
            if (report[2] == MOTOR_START) { m_Status = STATUS_POSITIONING; m_ErrorSum = 0; }
            if (report[2] == MOTOR_STOP) { m_Status = STATUS_STOPPED; }

            int pTerm = 0, iTerm = 0, power = 0;
            if (m_Status == STATUS_POSITIONING)
            {
                int error = BitConverter.ToInt32(report, 7) - m_Count;
                m_ErrorSum += error;
                pTerm = Math.Max(-128, Math.Min(127, error * report[11]));
                iTerm = Math.Max(-128, Math.Min(127, m_ErrorSum * report[12]));
                power = Math.Max(report[15], Math.Min(report[14], Math.Abs(pTerm + iTerm)));
                m_Count = BitConverter.ToInt32(report, 7);
                if (m_Count == BitConverter.ToInt32(report, 3)) { m_Status = STATUS_POSITION_REACHED; }
            }

            BitConverter.GetBytes(m_Count).CopyTo(m_Reply, 2);
            m_Reply[6] = m_Status;
            m_Reply[7] = report[2];
            m_Reply[8] = (byte)power;
            m_Reply[9] = (byte)(sbyte)pTerm;
            m_Reply[10] = (byte)(sbyte)iTerm;
        }
    }
}
