/*
 * Reads and writes the ShowAllEvents user setting as a key in the Monitor section of TorteNia.ini,
 * which sits next to the executable, instead of in the default settings store. The settings
 * framework calls GetPropertyValues and SetPropertyValues. Each loops over the incoming
 * collection, acts only on the ShowAllEvents entry, and goes through the Main.Module1
 * profile-string helpers. The value is kept as lower-case text, so the two methods agree on "true"
 * and "false".
 */
using System.Configuration;

/// <summary>
/// Description: Stores and retrieves user settings from the local INI file
/// </summary>
class CLocalIniFileSettingsProvider : SettingsProvider
{
    /// <summary>
    /// Backs ApplicationName, and the framework may replace it through the setter.
    /// </summary>
    private string appName = "TorteNia";

    public override System.Configuration.SettingsPropertyValueCollection GetPropertyValues(System.Configuration.SettingsContext context, System.Configuration.SettingsPropertyCollection collection)
    {            
        System.Collections.IEnumerator enumerator = null;
        SettingsPropertyValueCollection settingsPropertyValueCollection = null;
        SettingsProperty settingsProperty = null;
        SettingsPropertyValue settingsPropertyValue = null;            
        System.Text.StringBuilder value = null;
        
        settingsPropertyValueCollection = new SettingsPropertyValueCollection();
        
        enumerator = collection.GetEnumerator();
        while (enumerator.MoveNext())
        {
            settingsProperty = (SettingsProperty)enumerator.Current;
            // Any other requested property is skipped and is absent from the returned collection.
            if (settingsProperty.Name == "ShowAllEvents")
            {
                settingsPropertyValue = new SettingsPropertyValue(settingsProperty);                    
                value = new System.Text.StringBuilder(10);                                        
                // Reads at most 10 characters into the buffer. The value is set only when the call
                // returns a positive count; otherwise the SettingsPropertyValue keeps the
                // property's default.
                if (0 < Main.Module1.GetPrivateProfileString("Monitor", "ShowAllEvents", "true", value, 10, System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + @"/TorteNia.ini"))
                {
                    // The match is case-sensitive: only the exact text "true" gives true, which is
                    // the lower-case form SetPropertyValues writes.
                    settingsPropertyValue.PropertyValue = (value.ToString() == "true") ? true : false;
                }
                settingsPropertyValueCollection.Add(settingsPropertyValue);                    

            }                
        }

        return settingsPropertyValueCollection;
    }

    public override void SetPropertyValues(System.Configuration.SettingsContext context, System.Configuration.SettingsPropertyValueCollection collection)
    {            
        System.Collections.IEnumerator enumerator = null;
        SettingsPropertyValue settingsPropertyValue = null;
        
        enumerator = collection.GetEnumerator();
        while (enumerator.MoveNext())
        {
            settingsPropertyValue = (SettingsPropertyValue)enumerator.Current;
            if (settingsPropertyValue.Name == "ShowAllEvents")
            {
                // A bool true becomes "True" from ToString and then "true" after ToLower, the form
                // GetPropertyValues compares against.
                Main.Module1.WritePrivateProfileString("Monitor", "ShowAllEvents", settingsPropertyValue.PropertyValue.ToString().ToLower(), System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + @"/TorteNia.ini");
            }                
        }
        
    }

    // ApplicationName and Name are required overrides for SettingsProvider.
    public override void Initialize(string name, System.Collections.Specialized.NameValueCollection collection)
    {           
        // The name argument is ignored, and the base is always initialized with the fixed name
        // that Name also returns.
        base.Initialize("LocalIniFileSettingsProvider", collection);
    }

    public override string ApplicationName
    {
        get
        { return appName; }
        set
        { appName = value; }
    }

    public override string Name
    {
        get
        { return "LocalIniFileSettingsProvider"; }
    }
}
