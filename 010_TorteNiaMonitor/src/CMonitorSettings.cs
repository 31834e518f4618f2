/*
 * Exposes ShowAllEvents as a user-scoped setting, defaulting to True, whose storage the
 * SettingsProvider attribute routes to the INI file provider.
 */
using System;
using System.Configuration;
using System.Windows.Forms;

[SettingsProvider(typeof(CLocalIniFileSettingsProvider))]
public class CMonitorSettings : ApplicationSettingsBase
{
    private bool showAllEvents;

    [UserScopedSetting()]
    [DefaultSettingValue("True")]
    public bool ShowAllEvents
    {
        get
        {
            return Convert.ToBoolean(this["ShowAllEvents"]);
        }
        set
        {
            this["ShowAllEvents"] = value;
        }
    }
}
