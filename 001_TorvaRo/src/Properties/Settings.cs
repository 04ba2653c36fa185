using System.Collections.Generic;
using System.Configuration;

namespace TorvaRo.Properties
{
    internal sealed partial class Settings
    {
        public Settings()
        {
            this.SettingsSaving += this.SettingsSavingEventHandler;
        }

        /// <summary>
        /// Mono's settings provider saves a setting that still holds its default value as an
        /// empty value, so a string setting comes back empty at the next start. Each such value
        /// is assigned once before the save, which makes it saved as it is.
        /// </summary>
        private void SettingsSavingEventHandler(object sender, System.ComponentModel.CancelEventArgs e)
        {
            List<string> defaults = new List<string>();
            foreach (SettingsPropertyValue value in this.PropertyValues)
            {
                // Reading PropertyValue first loads the value and sets UsingDefaultValue.
                if (value.PropertyValue != null && value.UsingDefaultValue)
                    defaults.Add(value.Name);
            }
            foreach (string name in defaults)
                this[name] = this[name];
        }
    }
}
