/*
 * A type exposing the ISettingsManager through which it reads and stores settings.
 */
namespace TalroLin.Utils.Settings
{
    public interface ISettingsEnabled
    {
        ISettingsManager SettingsManager { get; set; }
    }
}
