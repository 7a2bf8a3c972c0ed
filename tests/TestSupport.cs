using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// Windows Forms under Mono, the shared controller and Setup.ini allow one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TalroLin.RotaryTable.Tests
{
    internal static class TestSupport
    {
        public static readonly string AppFolder = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Runs the message loop, and so the forms' timers, until done() or the time is up.
        /// </summary>
        public static bool Pump(Func<bool> done, int milliseconds = 10000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return done();
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        public static string Log()
        {
            string path = Path.Combine(AppFolder, "RotaryTable.log");
            return File.Exists(path) ? File.ReadAllText(path) : "";
        }
    }
}
