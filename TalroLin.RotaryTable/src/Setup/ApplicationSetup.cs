/*
 * Holds application-wide setup values in an INI-backed settings manager, reached through a single
 * shared instance. The instance is created when the class is first used, and each property reads
 * or writes the stored value directly.
 */
using TalroLin.Utils.Settings.IniFiles;
using TalroLin.Utils.Settings;

namespace TalroLin.RotaryTable.Setup
{
    public class ApplicationSetup
    {
        private ISettingsManager m_SettingsManager;


        private static readonly ApplicationSetup m_Instance = new ApplicationSetup();

        public static ApplicationSetup Instance
        {
            get { return ApplicationSetup.m_Instance; }
        }

        private ApplicationSetup()
        {
            this.m_SettingsManager = new IniSettingsManager("Application Setup", "Setup");
        }

        #region public definitions
        public bool AutoSaveSetup
        {
            get
            {
                // Returns true when no value is stored.
                return m_SettingsManager.GetBooleanValue("AutoSaveSetup", true);
            }
            set
            {
                m_SettingsManager.SetBooleanValue("AutoSaveSetup", value);
            }
        }

        #endregion
    }
}
