using System;
using TalroLin.Utils.Events;

namespace TalroLin.Utils.Settings
{
    /// <summary>
    /// Values stored by key; each Get returns the given default where the key has no readable value.
    /// </summary>
    public interface ISettingsManager
    {
        /// <summary>
        /// Raised when the store was changed by another writer and has been read again.
        /// </summary>
        event EventHandler<SettingChangedEventArgs> NewFileLoaded;

        bool GetBooleanValue(string key, bool defaultValue);
        void SetBooleanValue(string key, bool value);

        int GetIntValue(string key, int defaultValue);
        void SetIntValue(string key, int value);

        double GetDoubleValue(string key, double defaultValue);
        void SetDoubleValue(string key, double value);

        string GetStringValue(string key, string defaultValue);
        void SetStringValue(string key, string value);

        byte GetByteValue(string key, byte defaultValue);
        void SetByteValue(string key, byte value);
    }
}
