/*
 * Empty event data that NewFileLoaded passes when settings are read again.
 */
using System;

namespace TalroLin.Utils.Events
{
    public class SettingChangedEventArgs : EventArgs
    {
    }
}
