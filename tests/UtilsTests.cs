/*
 * Tests IniSettingsManager and FileLogService. Each manager is created with a section and a file
 * name. Separate instances on the same file see each other's writes, and a write by one makes
 * another raise NewFileLoaded when it next reads. Unparsable or missing values fall back to the
 * caller's default. The log test writes through two loggers and checks each entry's level, type
 * name and message in the shared log file.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using TalroLin.RotaryTable.Setup;
using TalroLin.Utils.Log4Net;
using TalroLin.Utils.Settings.IniFiles;
using Xunit;

namespace TalroLin.RotaryTable.Tests
{
    public class UtilsTests
    {
        /// <summary>
        /// Every manager here uses the SettingsTest file; only the section changes.
        /// </summary>
        private static IniSettingsManager NewManager(string section)
        {
            return new IniSettingsManager(section, "SettingsTest");
        }

        [Fact]
        public void SettingWrittenThroughOneManagerReadsBackThroughAnotherInInvariantCulture()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // de-DE writes 1.5 as "1,5", so the "Angle=1.5" assertion shows that values are stored
            // in invariant culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                ApplicationSetup.Instance.AutoSaveSetup = false;
                // A fresh manager with default true can only return false if AutoSaveSetup really
                // reached the Setup file. The setting is switched back to true right afterwards.
                Assert.False(new IniSettingsManager("Application Setup", "Setup").GetBooleanValue("AutoSaveSetup", true));
                ApplicationSetup.Instance.AutoSaveSetup = true;

                NewManager("First").SetDoubleValue("Angle", 1.5);
                NewManager("Second").SetByteValue("Gain", 200);
                // The degree sign checks that non-ASCII text survives the round trip.
                NewManager("First").SetStringValue("Unit", "°");

                Assert.Equal(1.5, NewManager("First").GetDoubleValue("Angle", 0));
                Assert.Equal("°", NewManager("First").GetStringValue("Unit", null));
                Assert.Equal(200, NewManager("Second").GetByteValue("Gain", 0));
                Assert.Contains("Angle=1.5", File.ReadAllText(Path.Combine(TestSupport.AppFolder, "SettingsTest.ini")));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void MissingOrUnreadableSettingGivesTheDefault()
        {
            IniSettingsManager manager = NewManager("Defaults");
            manager.SetStringValue("Count", "many");
            // "300" lies outside the byte range 0–255, so GetByteValue must give the default 7.
            manager.SetStringValue("Gain", "300");

            Assert.Equal(3, manager.GetIntValue("Count", 3));
            Assert.Equal(7, manager.GetByteValue("Gain", 7));
            // "many" is not a boolean either, so the default true comes back.
            Assert.True(manager.GetBooleanValue("Count", true));
            Assert.Equal(2.5, manager.GetDoubleValue("Missing", 2.5));
            Assert.Equal(4, NewManager("No such section").GetIntValue("Count", 4));
        }

        [Fact]
        public void WriteByOneManagerMakesTheOtherRaiseNewFileLoaded()
        {
            IniSettingsManager reader = NewManager("Shared");
            IniSettingsManager writer = NewManager("Shared");
            int readerLoads = 0, writerLoads = 0;
            reader.NewFileLoaded += (s, e) => readerLoads++;
            writer.NewFileLoaded += (s, e) => writerLoads++;

            // The reader loads the file before the writer changes it, so that the next read sees a
            // changed file.
            reader.GetIntValue("Value", 0);
            writer.SetIntValue("Value", 42);

            Assert.Equal(42, reader.GetIntValue("Value", 0));
            Assert.Equal(1, readerLoads);
            // The reader reloads exactly once, and the writer raises nothing for its own write.
            Assert.Equal(0, writerLoads);
        }

        [Fact]
        public void LogFileReceivesTheEntriesOfTwoLoggers()
        {
            // The GUID makes the entries unique in a log file that keeps growing across runs.
            string id = Guid.NewGuid().ToString();
            new FileLogService(typeof(UtilsTests)).Info("first " + id);
            new FileLogService(typeof(MainScreen)).Error("second " + id);

            string log = TestSupport.Log();
            // The level is padded to five characters ("INFO " and "ERROR"), followed by a space
            // and the full type name of the logger.
            Assert.Contains("INFO  TalroLin.RotaryTable.Tests.UtilsTests - first " + id, log);
            Assert.Contains("ERROR TalroLin.RotaryTable.MainScreen - second " + id, log);
        }
    }
}
