using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using TalroLin.Utils.Events;

namespace TalroLin.Utils.Settings.IniFiles
{
    /// <summary>
    /// Keeps one [section] of "fileName.ini" in the application's folder. Several managers share a
    /// file, so each reads it again when its last-write time differs from the one it last read or
    /// wrote. A Set writes the whole file at once, keeping the other sections and keys; numbers are
    /// written in the invariant culture.
    /// </summary>
    public class IniSettingsManager : ISettingsManager
    {
        private string m_Section;
        private string m_FilePath;
        private List<string> m_Lines;
        private DateTime m_LastWriteTime;

        public event EventHandler<SettingChangedEventArgs> NewFileLoaded;

        public IniSettingsManager(string section, string fileName)
        {
            m_Section = section;
            m_FilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName + ".ini");
        }

        #region Get and Set
        public bool GetBooleanValue(string key, bool defaultValue)
        {
            bool value;
            return bool.TryParse(GetValue(key), out value) ? value : defaultValue;
        }

        public void SetBooleanValue(string key, bool value)
        {
            SetValue(key, value.ToString());
        }

        public int GetIntValue(string key, int defaultValue)
        {
            int value;
            return int.TryParse(GetValue(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        public void SetIntValue(string key, int value)
        {
            SetValue(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public double GetDoubleValue(string key, double defaultValue)
        {
            double value;
            return double.TryParse(GetValue(key), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        public void SetDoubleValue(string key, double value)
        {
            SetValue(key, value.ToString("R", CultureInfo.InvariantCulture));
        }

        public string GetStringValue(string key, string defaultValue)
        {
            return GetValue(key) ?? defaultValue;
        }

        public void SetStringValue(string key, string value)
        {
            SetValue(key, value);
        }

        public byte GetByteValue(string key, byte defaultValue)
        {
            byte value;
            return byte.TryParse(GetValue(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        public void SetByteValue(string key, byte value)
        {
            SetValue(key, value.ToString(CultureInfo.InvariantCulture));
        }
        #endregion

        #region File
        private string GetValue(string key)
        {
            int insertAt;
            int index = FindKey(key, out insertAt);
            return index < 0 ? null : m_Lines[index].Substring(m_Lines[index].IndexOf('=') + 1).Trim();
        }

        private void SetValue(string key, string value)
        {
            int insertAt;
            int index = FindKey(key, out insertAt);
            if (index >= 0)
            {
                m_Lines[index] = key + "=" + value;
            }
            else if (insertAt >= 0)
            {
                m_Lines.Insert(insertAt, key + "=" + value);
            }
            else
            {
                m_Lines.Add("[" + m_Section + "]");
                m_Lines.Add(key + "=" + value);
            }
            File.WriteAllLines(m_FilePath, m_Lines.ToArray());
            m_LastWriteTime = File.GetLastWriteTimeUtc(m_FilePath);
        }

        /// <summary>
        /// Returns the line of the key in this section, or -1; insertAt is the line after the
        /// section's last entry, or -1 where the file has no such section.
        /// </summary>
        private int FindKey(string key, out int insertAt)
        {
            ReloadIfChanged();
            insertAt = -1;
            bool inSection = false;
            for (int i = 0; i < m_Lines.Count; i++)
            {
                string line = m_Lines[i].Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    inSection = line.Substring(1, line.Length - 2).Trim() == m_Section;
                    if (inSection) { insertAt = i + 1; }
                }
                else if (inSection && line.Length > 0)
                {
                    insertAt = i + 1;
                    int separator = line.IndexOf('=');
                    if (separator > 0 && line.Substring(0, separator).Trim() == key) { return i; }
                }
            }
            return -1;
        }

        /// <summary>
        /// Reads the file on first use and whenever another writer changed it; only the latter
        /// raises NewFileLoaded.
        /// </summary>
        private void ReloadIfChanged()
        {
            DateTime lastWriteTime = File.GetLastWriteTimeUtc(m_FilePath);
            if (m_Lines != null && lastWriteTime == m_LastWriteTime) { return; }

            bool firstLoad = m_Lines == null;
            m_Lines = File.Exists(m_FilePath) ? new List<string>(File.ReadAllLines(m_FilePath)) : new List<string>();
            m_LastWriteTime = lastWriteTime;
            if (!firstLoad && NewFileLoaded != null)
            {
                NewFileLoaded(this, new SettingChangedEventArgs());
            }
        }
        #endregion
    }
}
