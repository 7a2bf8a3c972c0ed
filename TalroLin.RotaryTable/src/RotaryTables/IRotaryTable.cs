using System;

using TalroLin.USB_Framework.Devices;
using TalroLin.Utils.Settings;

namespace TalroLin.RotaryTable.RotaryTables
{
    public enum RotaryTableType { Simulation_Table = 1, USB_Table = 2 }

    public interface IRotaryTable
    {
        event EventHandler ActualAngleChanged;

        /// <summary>
        /// Event raized then the angle is reached
        /// </summary>
        event EventHandler AngleReached;

        /// <summary>
        /// Returns the current angle reported by the Rotary Table
        /// </summary>
        double CurrentAngle { get; }

        void SetAngleToZero();

        /// <summary>
        /// Start the rotation of the table
        /// </summary>
        /// <param name="targetAngle">Target angle in Degrees</param>
        void Start(double targetAngle);

        /// <summary>
        /// Stop the rotation
        /// </summary>
        void Stop();

        /// <summary>
        /// Is the table ready to accept instructions ?
        /// </summary>
        bool IsReady { get; }

        PositioningStatusMotion Status { get; }
    }
}
